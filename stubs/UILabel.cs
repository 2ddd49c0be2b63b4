// Stand-in for NGUI's label: it keeps the text it is given.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
