// Stand-in for the Vintage image effect of a colour-grading plug-in (a renderer): only its strength.
using UnityEngine;

public class CC_Vintage : MonoBehaviour
{
	public float amount;
}
