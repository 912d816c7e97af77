// Stand-in for NGUI 3.x (the UI library), its animation classes as the game calls them:
// UISpriteAnimation (flips the sprite name through an atlas's frames) and the tweens UITweener,
// TweenAlpha and TweenPosition, which do not animate: playing one applies its end value at once.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

/// <summary>
/// Shows the sprites of the atlas whose names start with namePrefix (sorted), one after another
/// at framesPerSecond, on the UISprite of the same object. It plays from the start; a loop
/// starts over, otherwise isPlaying turns false after the last frame (at once if there are none).
/// </summary>
public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public string namePrefix = "";
	public bool loop = true;

	readonly List<string> frames = new List<string>();
	UISprite sprite;
	float elapsed;
	int index;
	bool playing = true;

	public bool isPlaying
	{
		get { return playing; }
	}

	void Start()
	{
		RebuildSpriteList();
	}

	void Update()
	{
		if (!playing || framesPerSecond <= 0)
		{
			return;
		}
		if (frames.Count == 0)
		{
			playing = loop;
			return;
		}
		elapsed += Time.unscaledDeltaTime;
		float frameTime = 1f / framesPerSecond;
		while (playing && elapsed >= frameTime)
		{
			elapsed -= frameTime;
			index++;
			if (index >= frames.Count)
			{
				index = 0;
				playing = loop;
			}
			if (playing)
			{
				ShowFrame();
			}
		}
	}

	/// <summary>Reads the frame names again from the sprite's current atlas.</summary>
	public void RebuildSpriteList()
	{
		sprite = GetComponent<UISprite>();
		frames.Clear();
		if (sprite != null && sprite.atlas != null)
		{
			foreach (string name in sprite.atlas.spriteNames)
			{
				if (string.IsNullOrEmpty(namePrefix) || name.StartsWith(namePrefix))
				{
					frames.Add(name);
				}
			}
			frames.Sort(System.StringComparer.Ordinal);
		}
	}

	/// <summary>Plays on from the current frame.</summary>
	public void Play()
	{
		playing = true;
	}

	/// <summary>Plays again from the first frame, which is shown at once.</summary>
	public void ResetToBeginning()
	{
		playing = true;
		index = 0;
		elapsed = 0f;
		ShowFrame();
	}

	void ShowFrame()
	{
		if (sprite != null && index < frames.Count)
		{
			sprite.spriteName = frames[index];
		}
	}
}

/// <summary>
/// A tween from "from" to "to". Playing it (PlayForward, PlayReverse, or enabling the component,
/// which runs it in the next Update) sets the end value of that direction at once and turns the
/// component off, as a finished tween does.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public bool ignoreTimeScale = true;

	Direction direction = Direction.Forward;

	public void PlayForward()
	{
		Play(Direction.Forward);
	}

	public void PlayReverse()
	{
		Play(Direction.Reverse);
	}

	void Play(Direction dir)
	{
		direction = dir;
		Finish();
	}

	// Protected, so the engine finds it on the subclasses (TweenAlpha, TweenPosition) too.
	protected void Update()
	{
		Finish();
	}

	void Finish()
	{
		SetEndValue(direction == Direction.Forward);
		enabled = false;
	}

	/// <summary>Sets the tweened value to "to" (forward) or "from".</summary>
	protected abstract void SetEndValue(bool toEnd);
}

/// <summary>Tweens the alpha of the widget or panel on the same object.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void SetEndValue(bool toEnd)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect != null)
		{
			rect.alpha = toEnd ? to : from;
		}
	}
}

/// <summary>Tweens the local position of the object.</summary>
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void SetEndValue(bool toEnd)
	{
		transform.localPosition = toEnd ? to : from;
	}
}
