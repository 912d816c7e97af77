// Stand-in for NGUI 3.x (the UI library), its input classes as the game calls them:
// UIButtonColor, UIButton, UIToggle, UIProgressBar, UISlider, UIInput, UIEventListener, UICamera.
// They hold their values; clicks come from whoever calls UIEventListener's onClick (or sends the
// OnClick message), as NGUI's event system would after a touch.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Tints the widget on the same object: defaultColor is its colour while enabled.</summary>
public class UIButtonColor : MonoBehaviour
{
	Color mDefaultColor;
	bool mDefaultSet;

	public Color defaultColor
	{
		get
		{
			if (mDefaultSet)
			{
				return mDefaultColor;
			}
			UIWidget w = GetComponent<UIWidget>();
			return w != null ? w.color : Color.white;
		}
		set
		{
			mDefaultColor = value;
			mDefaultSet = true;
			UIWidget w = GetComponent<UIWidget>();
			if (w != null && isEnabled)
			{
				w.color = value;
			}
		}
	}

	public virtual bool isEnabled
	{
		get { return enabled; }
		set { enabled = value; }
	}
}

/// <summary>
/// A button: it takes clicks while enabled and its collider (if it has one) is on. The sprite on
/// the same object shows normalSprite while enabled and disabledSprite while disabled.
/// </summary>
public class UIButton : UIButtonColor
{
	string mNormalSprite;

	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;

	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			if (isEnabled)
			{
				ShowSprite(value);
			}
		}
	}

	public override bool isEnabled
	{
		get
		{
			if (!enabled)
			{
				return false;
			}
			Collider col = GetComponent<Collider>();
			if (col != null)
			{
				return col.enabled;
			}
			Collider2D col2D = GetComponent<Collider2D>();
			return col2D == null || col2D.enabled;
		}
		set
		{
			Collider col = GetComponent<Collider>();
			Collider2D col2D = GetComponent<Collider2D>();
			if (col != null)
			{
				col.enabled = value;
			}
			else if (col2D != null)
			{
				col2D.enabled = value;
			}
			else
			{
				enabled = value;
			}
			ShowSprite(value ? mNormalSprite : disabledSprite);
		}
	}

	void ShowSprite(string name)
	{
		UISprite sprite = GetComponent<UISprite>();
		if (sprite != null && !string.IsNullOrEmpty(name))
		{
			sprite.spriteName = name;
		}
	}
}

public class UIToggle : MonoBehaviour
{
	/// <summary>Checked or not.</summary>
	public bool value;
}

/// <summary>A bar filled from 0 to 1; value is clamped to that range.</summary>
public class UIProgressBar : MonoBehaviour
{
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}

public class UISlider : UIProgressBar
{
}

/// <summary>A text field; value is the text typed in, which it writes into its label.</summary>
public class UIInput : MonoBehaviour
{
	string mValue = "";

	public UILabel label;

	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value ?? "";
			if (label != null) label.text = mValue;
		}
	}
}

/// <summary>Forwards the UI events of its object to delegates: onClick(go) for a click.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	/// <summary>The click message NGUI sends to the object that was clicked.</summary>
	void OnClick()
	{
		if (onClick != null)
		{
			onClick(gameObject);
		}
	}

	/// <summary>The listener on go, added first if go has none.</summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
		{
			listener = go.AddComponent<UIEventListener>();
		}
		return listener;
	}
}

/// <summary>Marks a camera that draws and takes input for the UI.</summary>
public class UICamera : MonoBehaviour
{
	static readonly List<UICamera> list = new List<UICamera>();

	/// <summary>The Camera of the first live, enabled UICamera, or null if there is none.</summary>
	public static Camera mainCamera
	{
		get
		{
			for (int i = 0; i < list.Count; i++)
			{
				UICamera c = list[i];
				if (c != null && c.enabled && c.gameObject.activeInHierarchy)
				{
					return c.GetComponent<Camera>();
				}
			}
			return null;
		}
	}

	void Awake()
	{
		list.Add(this);
	}

	void OnDestroy()
	{
		list.Remove(this);
	}
}
