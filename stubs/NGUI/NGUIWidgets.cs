// Stand-in for NGUI 3.x (the UI library), its widget classes as the game calls them: UIRect,
// UIWidget, UIBasicSprite, UISprite, UIAtlas, UITexture, UILabel, NGUIText, UIPanel, UIRoot.
// Widgets hold their values (text, sprite name, colour, alpha, texture); nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base of widgets and panels: anything with an alpha.</summary>
public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

/// <summary>A drawn element: colour (its alpha is the widget's alpha), texture and size.</summary>
public class UIWidget : UIRect
{
	Color mColor = Color.white;
	Texture mTexture;
	int mWidth = 100;
	int mHeight = 100;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; mColor = c; }
	}

	public virtual Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}

	/// <summary>Size in pixels; UITable lays children out by it.</summary>
	public int width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value; }
	}
}

public class UIBasicSprite : UIWidget
{
	float mFillAmount = 1f;

	/// <summary>Shown part of a filled sprite, 0 to 1 (values outside are clamped).</summary>
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}

/// <summary>A sprite drawn from an atlas, named by spriteName.</summary>
public class UISprite : UIBasicSprite
{
	string mSpriteName = "";

	public UIAtlas atlas;

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}

/// <summary>A sprite sheet. spriteNames lists the sprites it holds (empty on a blank placeholder).</summary>
public class UIAtlas : MonoBehaviour
{
	public List<string> spriteNames = new List<string>();
}

/// <summary>A widget that shows a whole texture; uvRect is the part of it shown (0..1 units).</summary>
public class UITexture : UIBasicSprite
{
	Rect mRect = new Rect(0f, 0f, 1f, 1f);

	public Rect uvRect
	{
		get { return mRect; }
		set { mRect = value; }
	}
}

public static class NGUIText
{
	public enum Alignment
	{
		Automatic,
		Left,
		Center,
		Right,
		Justified,
	}
}

public class UILabel : UIWidget
{
	string mText = "";
	NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;

	/// <summary>The text, NGUI markup ([b], [ff0000], [-]) included as written.</summary>
	public string text
	{
		get { return mText; }
		set { mText = value; }
	}

	public NGUIText.Alignment alignment
	{
		get { return mAlignment; }
		set { mAlignment = value; }
	}
}

/// <summary>A group of widgets drawn together; depth orders panels (higher is in front).</summary>
public class UIPanel : UIRect
{
	float mAlpha = 1f;

	public int depth;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = value; }
	}
}

/// <summary>Marks the top of a UI hierarchy.</summary>
public class UIRoot : MonoBehaviour
{
}
