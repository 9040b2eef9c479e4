// Stand-in for NGUI's UILabel: a text widget. Keeps its text and style; processedText is the text
// wrapped to lineWidth (in pixels, the transform's x scale being the font size) with the font's
// printed widths.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Outline,
	}

	string mText = "";
	UIFont mFont;
	int mLineWidth;
	bool mEncoding = true;
	UIFont.SymbolStyle mSymbols = UIFont.SymbolStyle.Uncolored;
	Effect mEffectStyle = Effect.None;
	Color mEffectColor = Color.black;
	Vector2 mEffectDistance = Vector2.one;

	public string text
	{
		get { return mText; }
		set { mText = value == null ? "" : value; }
	}

	/// <summary>The label's font; one given by no prefab is a shared stand-in font (all measure alike).</summary>
	public UIFont font
	{
		get
		{
			if (mFont == null) mFont = UIFont.standIn;
			return mFont;
		}
		set { mFont = value; }
	}

	public int lineWidth
	{
		get { return mLineWidth; }
		set { mLineWidth = value; }
	}

	public bool supportEncoding
	{
		get { return mEncoding; }
		set { mEncoding = value; }
	}

	public UIFont.SymbolStyle symbolStyle
	{
		get { return mSymbols; }
		set { mSymbols = value; }
	}

	public Effect effectStyle
	{
		get { return mEffectStyle; }
		set { mEffectStyle = value; }
	}

	public Color effectColor
	{
		get { return mEffectColor; }
		set { mEffectColor = value; }
	}

	public Vector2 effectDistance
	{
		get { return mEffectDistance; }
		set { mEffectDistance = value; }
	}

	/// <summary>The text as printed: wrapped to lineWidth when there is one.</summary>
	public string processedText
	{
		get
		{
			if (mLineWidth <= 0) return mText;
			float scale = cachedTransform.localScale.x;
			float width = scale > 0f ? mLineWidth / scale : mLineWidth;
			return UIFont.WrapText(mText, width, mEncoding);
		}
	}

	/// <summary>Printed size of processedText: widest line by line count, one unit per line.</summary>
	public override Vector2 relativeSize
	{
		get { return UIFont.PrintedSize(processedText, mEncoding); }
	}
}
