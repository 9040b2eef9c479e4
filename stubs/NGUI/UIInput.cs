// Stand-in for NGUI's UIInput: a text field. Keeps its text.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value == null ? "" : value; }
	}
}
