/*
 * Builds one data row from four text cells: a comma-separated Vector3 position, two
 * comma-separated Color32 colours and a trimmed object name, all parsed in the constructor with
 * the invariant culture. Wrong part counts and unparsable parts are logged with Debug.LogError and
 * parsing carries on, so the affected components stay 0. Afterwards the indexer,
 * GetStringDataByIndex and GetStringData read the same four fields, by position 0 to 3 or by
 * column name, and ToString joins them for display.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Google2u
{
	[Serializable]
	public class MagicCircle_DataRow: IGoogle2uRow
	{
		public Vector3 _fitPosition;
		public Color32 _unfitColor;
		public Color32 _fitColor;
		public string _objectName;
		private static Dictionary<string,int> _Google2u_Column_Mapping_Dictionary;
		// constructor
		public MagicCircle_DataRow(
			string __id,
		    string __fitPosition,
		    string __unfitColor,
		    string __fitColor,
		    string __objectName	
		)
		{
			{
				// Empty entries are dropped, so "1,,2,3" still yields three parts; fewer than
				// three logs an error and the missing parts stay 0.
				string[] values = __fitPosition.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
				if(values.Length != 3)
				{
					Debug.LogError("Incorrect number of parameters for Vector3 in " + __fitPosition);
				}
				float[] floatValues = new float[3];
				// Reads at most three parts, so a fourth part is ignored after the error is
				// logged.
				for(int n = 0; n < Math.Min(values.Length, 3); ++n)
				{
					float outValue;
					// With the invariant culture a dot is always the decimal separator, whatever
					// the machine's locale; a part that fails to parse stays 0.
					if (float.TryParse(values[n],System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out outValue))
					{
						floatValues[n] = outValue;
					}
					else
					{
						Debug.LogError("Error parsing " + __fitPosition + " Component: " + values[n] + " parameter " + n +" of variable _fitPosition");
					}
				}
				_fitPosition.x = floatValues[0];
				_fitPosition.y = floatValues[1];
				_fitPosition.z = floatValues[2];
			}
			{
				string[] values = __unfitColor.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
				// A colour needs three or four parts; any other count is logged but is still
				// parsed as far as it goes.
				if(values.Length != 3 && values.Length!= 4)
				{
					Debug.LogError("Incorrect number of parameters for Color32 in " + __unfitColor);
				}
				// The array has at least three slots so r, g and b can always be read: for "10,20"
				// blue stays 0, and for five parts such as "255,0,0,128,9" all five are parsed but
				// alpha falls back to 255.
				byte[] byteValues = new byte[Math.Max(values.Length, 3)];
				for(int n = 0; n < values.Length; ++n)
				{
					byte outValue;
					// Values outside 0 to 255, such as "300", fail here and leave that channel at
					// 0.
					if (byte.TryParse(values[n],System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out outValue))
					{
						byteValues[n] = outValue;
					}
					else
					{
						Debug.LogError("Error parsing " + __unfitColor + " Component: " + values[n] + " parameter " + n +" of variable _unfitColor");
					}
				}
				_unfitColor.r = byteValues[0];
				_unfitColor.g = byteValues[1];
				_unfitColor.b = byteValues[2];
				// With only three values the colour is opaque.
				if(values.Length == 4)
				{
					_unfitColor.a = byteValues[3];
				}
				else
				{
					_unfitColor.a = 255;
				}
			}
			{
				// Same rules as the unfit colour above.
				string[] values = __fitColor.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
				if(values.Length != 3 && values.Length!= 4)
				{
					Debug.LogError("Incorrect number of parameters for Color32 in " + __fitColor);
				}
				byte[] byteValues = new byte[Math.Max(values.Length, 3)];
				for(int n = 0; n < values.Length; ++n)
				{
					byte outValue;
					if (byte.TryParse(values[n],System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out outValue))
					{
						byteValues[n] = outValue;
					}
					else
					{
						Debug.LogError("Error parsing " + __fitColor + " Component: " + values[n] + " parameter " + n +" of variable _fitColor");
					}
				}
				_fitColor.r = byteValues[0];
				_fitColor.g = byteValues[1];
				_fitColor.b = byteValues[2];
				if(values.Length == 4)
				{
					_fitColor.a = byteValues[3];
				}
				else
				{
					_fitColor.a = 255;
				}
			}
			_objectName = __objectName.Trim();
		}
		/// <summary>
		/// Four columns, matching indices 0 to 3 below.
		/// </summary>
		public int Length
		{
			get { return 4; }
		}
		public string this[int i]
		{
			get { return GetStringDataByIndex(i);}
		}
		/// <summary>
		/// Any index outside 0 to 3 returns an empty string.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string strData = string.Empty;
			switch(index)
			{
			case 0:
			{
				strData = _fitPosition.ToString();
				break;
			}
			case 1:
			{
				strData = _unfitColor.ToString();
				break;
			}
			case 2:
			{
				strData = _fitColor.ToString();
				break;
			}
			case 3:
			{
				strData = _objectName.ToString();
				break;
			}
			}
			return strData;
		}
		/// <summary>
		/// Column names match the field names without the leading underscore and are
		/// case-sensitive; an unknown name returns an empty string.
		/// </summary>
		public string GetStringData(string colID)
		{
			string strData = string.Empty;
			switch(colID)
			{
			case "fitPosition":
			{
				strData = _fitPosition.ToString();
				break;
			}
			case "unfitColor":
			{
				strData = _unfitColor.ToString();
				break;
			}
			case "fitColor":
			{
				strData = _fitColor.ToString();
				break;
			}
			case "objectName":
			{
				strData = _objectName.ToString();
				break;
			}
			}
			return strData;
		}
		/// <summary>
		/// Each field appears as "{name : value} " with a trailing space, so the result ends in a
		/// space.
		/// </summary>
		public override string ToString()
		{
			string text = string.Empty;
			text += "{fitPosition : " + _fitPosition.ToString() + "} ";
			text += "{unfitColor : " + _unfitColor.ToString() + "} ";
			text += "{fitColor : " + _fitColor.ToString() + "} ";
			text += "{objectName : " + _objectName.ToString() + "} ";
			return text;
		}
	}
}
