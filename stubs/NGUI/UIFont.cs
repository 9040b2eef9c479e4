// Stand-in for NGUI's UIFont: measures text. Sizes are in units of the line height: a wide (CJK)
// character is 1 wide, any other 0.5; with encoding on, colour codes ([rrggbb], [-]) take no room.
using System.Text;
using UnityEngine;

public class UIFont : MonoBehaviour
{
	public enum SymbolStyle
	{
		None,
		Uncolored,
		Colored,
	}

	static UIFont sStandIn;

	/// <summary>The font of labels no prefab gave one.</summary>
	internal static UIFont standIn
	{
		get
		{
			if (sStandIn == null)
			{
				GameObject go = new GameObject("Font");
				DontDestroyOnLoad(go);
				sStandIn = go.AddComponent<UIFont>();
			}
			return sStandIn;
		}
	}

	public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbolStyle)
	{
		return PrintedSize(text, encoding);
	}

	internal static Vector2 PrintedSize(string text, bool encoding)
	{
		if (string.IsNullOrEmpty(text)) return Vector2.zero;
		string[] lines = text.Split('\n');
		float width = 0f;
		foreach (string line in lines)
		{
			width = Mathf.Max(width, LineWidth(line, encoding));
		}
		return new Vector2(width, lines.Length);
	}

	internal static float LineWidth(string line, bool encoding)
	{
		float w = 0f;
		for (int i = 0; i < line.Length; ++i)
		{
			int skip = encoding ? CodeLength(line, i) : 0;
			if (skip > 0) { i += skip - 1; continue; }
			w += CharWidth(line[i]);
		}
		return w;
	}

	/// <summary>Breaks each line where the next character would pass width.</summary>
	internal static string WrapText(string text, float width, bool encoding)
	{
		StringBuilder sb = new StringBuilder();
		float w = 0f;
		for (int i = 0; i < text.Length; ++i)
		{
			char c = text[i];
			if (c == '\n') { sb.Append(c); w = 0f; continue; }
			int skip = encoding ? CodeLength(text, i) : 0;
			if (skip > 0) { sb.Append(text, i, skip); i += skip - 1; continue; }
			float cw = CharWidth(c);
			if (w > 0f && w + cw > width) { sb.Append('\n'); w = 0f; }
			sb.Append(c);
			w += cw;
		}
		return sb.ToString();
	}

	static float CharWidth(char c)
	{
		return c >= 0x2E80 ? 1f : 0.5f;
	}

	/// <summary>Length of the colour code starting at i ([rrggbb] or [-]), else 0.</summary>
	static int CodeLength(string s, int i)
	{
		if (s[i] != '[') return 0;
		if (i + 2 < s.Length && s[i + 1] == '-' && s[i + 2] == ']') return 3;
		if (i + 7 < s.Length && s[i + 7] == ']')
		{
			for (int k = 1; k < 7; ++k)
			{
				if (!System.Uri.IsHexDigit(s[i + k])) return 0;
			}
			return 8;
		}
		return 0;
	}
}
