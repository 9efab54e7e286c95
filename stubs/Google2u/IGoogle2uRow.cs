// Stand-in for the Google2u spreadsheet plug-in's row interface (outside code): the members its rows
// implement.
namespace Google2u
{
	public interface IGoogle2uRow
	{
		int Length { get; }
		string this[int i] { get; }
		string GetStringDataByIndex (int index);
		string GetStringData (string colID);
	}
}
