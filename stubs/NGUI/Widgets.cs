// Stand-in for NGUI's widgets and helpers: UIWidget, UISprite, UILabel, UITexture, UIAtlas, UIPanel,
// UIInput, UIProgressBar/UISlider/UIScrollBar, NGUIText, NGUITools and NGUIMath. Widgets keep their
// state (text, sprite, colour, size, depth, pivot, values) and draw nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100, mHeight = 100, mDepth;
	public int minWidth { get { return 2; } }
	public int minHeight { get { return 2; } }

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public int width { get { return mWidth; } set { mWidth = Math.Max(value, minWidth); } }
	public int height { get { return mHeight; } set { mHeight = Math.Max(value, minHeight); } }
	public void SetDimensions(int w, int h) { width = w; height = h; }
	/// <summary>Without art there is no pixel size to snap to; the position is rounded as NGUI does.</summary>
	public virtual void MakePixelPerfect() { Vector3 p = transform.localPosition; transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), p.z); }

	/// <summary>Changing the pivot keeps the widget's rectangle where it is, moving the transform (as NGUI 3).</summary>
	public Pivot pivot
	{
		get { return mPivot; }
		set
		{
			if (mPivot == value) return;
			Vector3 before = worldCorners[0];
			mPivot = value;
			Vector3 after = worldCorners[0];
			Vector3 pos = transform.position;
			float z = transform.localPosition.z;
			transform.position = new Vector3(pos.x + before.x - after.x, pos.y + before.y - after.y, pos.z);
			pos = transform.localPosition;
			transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), z);
		}
	}
	public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

	/// <summary>Bottom-left, top-left, top-right, bottom-right in the widget's own space.</summary>
	public Vector3[] localCorners
	{
		get
		{
			Vector2 o = pivotOffset;
			float x0 = -o.x * mWidth, y0 = -o.y * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
			return new[] { new Vector3(x0, y0, 0), new Vector3(x0, y1, 0), new Vector3(x1, y1, 0), new Vector3(x1, y0, 0) };
		}
	}
	public Vector3[] worldCorners { get { Vector3[] c = localCorners; for (int i = 0; i < 4; i++) c[i] = transform.TransformPoint(c[i]); return c; } }
}

/// <summary>NGUI's sprite atlas: art is not here.</summary>
public class UIAtlas : MonoBehaviour
{
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName = "";
	[SerializeField] float mFillAmount = 1f;
	public Type type = Type.Simple;

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value ?? ""; } }
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;
	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

public static partial class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right, Justified }
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }
	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] int mSpacingX, mSpacingY;
	public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = Vector2.one;
	public bool supportEncoding = true;

	public string text { get { return mText; } set { mText = value ?? ""; Fit(); } }
	public int fontSize { get { return mFontSize; } set { mFontSize = Mathf.Clamp(value, 0, 256); Fit(); } }
	public Overflow overflowMethod { get { return mOverflow; } set { mOverflow = value; Fit(); } }
	public int spacingX { get { return mSpacingX; } set { mSpacingX = value; Fit(); } }
	public int spacingY { get { return mSpacingY; } set { mSpacingY = value; Fit(); } }
	/// <summary>The text with NGUI's [colour] and [-] codes taken out when encoding is on.</summary>
	public string processedText { get { return supportEncoding ? NGUIText.StripSymbols(mText) : mText; } }

	/// <summary>Resizing labels follow their text; there is no font here, so a character is taken as fontSize wide.</summary>
	void Fit()
	{
		if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight) return;
		string[] lines = processedText.Split('\n');
		int longest = 0;
		foreach (string l in lines) longest = Math.Max(longest, l.Length);
		if (mOverflow == Overflow.ResizeFreely) width = longest * (mFontSize + mSpacingX);
		height = lines.Length * (mFontSize + mSpacingY);
	}
}

public class UIPanel : MonoBehaviour
{
	public enum Clipping { None, TextureMask, AlphaClip, SoftClip, ConstrainButDontClip }
	[SerializeField] float mAlpha = 1f;
	[SerializeField] Vector4 mClipRange = new Vector4(0, 0, Screen.width, Screen.height);
	[SerializeField] Vector2 mClipOffset;
	public Clipping clipping = Clipping.None;
	public Vector2 clipSoftness = Vector2.zero;

	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
	/// <summary>Centre x, y and size z, w of the panel's area, in its own space.</summary>
	public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }
	public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }
	public Vector4 finalClipRegion { get { return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w); } }
	public float width { get { return mClipRange.z; } }
	public float height { get { return mClipRange.w; } }
	/// <summary>Sets the area from its bottom-left corner and size.</summary>
	public void SetRect(float x, float y, float w, float h) { mClipRange = new Vector4(x + w * 0.5f, y + h * 0.5f, w, h); }
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public string defaultText = "";
	public int characterLimit;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] string mValue = "";

	void Awake() { if (label == null) label = GetComponentInChildren<UILabel>(); }

	/// <summary>The typed text; the label shows it (or the default text when empty).</summary>
	public string value
	{
		get { return mValue; }
		set
		{
			value = value ?? "";
			if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
			if (mValue == value) return;
			mValue = value;
			if (label == null) label = GetComponentInChildren<UILabel>();
			if (label != null) label.text = mValue.Length == 0 ? defaultText : mValue;
			EventDelegate.Execute(onChange);
		}
	}
}

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] protected float mValue = 1f;
	public int numberOfSteps;
	public UIWidget foregroundWidget;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	/// <summary>0..1, snapped to the steps when there are any; a filled foreground sprite shows it.</summary>
	public float value
	{
		get { return numberOfSteps > 1 ? Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1) : mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			mValue = v;
			UISprite fg = foregroundWidget as UISprite;
			// A foreground that is not a filled sprite is left untouched in this stub, unlike
			// NGUI, whose progress bar instead changes such a widget's drawn region so that it
			// shows the value.
			if (fg != null && fg.type == UISprite.Type.Filled) fg.fillAmount = this.value;
			EventDelegate.Execute(onChange);
		}
	}
}

/// <summary>
/// The body is empty, so this stub's slider reacts to no press, drag or key and has no thumb,
/// unlike NGUI's slider, which sets its value from where its collider is pressed or dragged.
/// </summary>
public class UISlider : UIProgressBar
{
}

/// <summary>
/// The body is empty, so this stub has no barSize and its foreground is never sized, unlike NGUI's
/// scroll bar, which sizes the foreground by barSize and moves it with the value.
/// </summary>
public class UIScrollBar : UISlider
{
}

public static partial class NGUIText
{
	/// <summary>Removes [rrggbb], [-], [b] style codes.</summary>
	public static string StripSymbols(string text)
	{
		if (text == null) return "";
		System.Text.StringBuilder b = new System.Text.StringBuilder();
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] == '[')
			{
				int end = text.IndexOf(']', i);
				if (end > i && IsSymbol(text.Substring(i + 1, end - i - 1))) { i = end; continue; }
			}
			b.Append(text[i]);
		}
		return b.ToString();
	}
	static bool IsSymbol(string s)
	{
		if (s == "-" || s == "b" || s == "/b" || s == "i" || s == "/i" || s == "u" || s == "/u" || s == "s" || s == "/s" || s == "sub" || s == "/sub" || s == "sup" || s == "/sup" || s == "/url") return true;
		if (s.StartsWith("url=")) return true;
		if (s.Length != 6 && s.Length != 8) return false;
		foreach (char c in s) if (!Uri.IsHexDigit(c)) return false;
		return true;
	}
}

public static class NGUITools
{
	/// <summary>Inclusive of both ends, as NGUI's.</summary>
	public static int RandomRange(int min, int max) { return min == max ? min : UnityEngine.Random.Range(min, max + 1); }
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab);
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero; t.localRotation = Quaternion.identity; t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}
	public static T FindInParents<T>(GameObject go) where T : Component { return go == null ? null : go.transform.GetComponentInParent<T>(); }

	public static float soundVolume = 1f;
	/// <summary>Plays a clip once on an AudioSource by the listener (or the main camera), as NGUI does.</summary>
	public static AudioSource PlaySound(AudioClip clip, float volume = 1f, float pitch = 1f)
	{
		volume *= soundVolume;
		if (clip == null || volume <= 0.01f) return null;
		AudioListener l = UnityEngine.Object.FindObjectOfType<AudioListener>();
		GameObject host = l != null ? l.gameObject : Camera.main != null ? Camera.main.gameObject : null;
		if (host == null) { host = new GameObject("_NGUI Sound"); host.AddComponent<AudioListener>(); }
		AudioSource s = host.GetComponent<AudioSource>() ?? host.AddComponent<AudioSource>();
		s.PlayOneShot(clip, volume);
		return s;
	}
}

/// <summary>Rectangle bounds of widgets, the part of NGUI's NGUIMath the layouts use.</summary>
public static class NGUIMath
{
	public struct Box
	{
		public Vector3 min, max;
		public bool any;
		public Vector3 size { get { return max - min; } }
		public void Encapsulate(Vector3 p)
		{
			if (!any) { min = max = p; any = true; return; }
			min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
			max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
		}
	}

	public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
	{
		Vector2 v = Vector2.zero;
		if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
		else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
		if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
		else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
		return v;
	}

	/// <summary>The box around the enabled widgets under content (itself included), in relativeTo's space.</summary>
	public static Box CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive = false)
	{
		Box b = new Box();
		if (content == null) return b;
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>(considerInactive))
		{
			if (!w.enabled && !considerInactive) continue;
			foreach (Vector3 c in w.worldCorners) b.Encapsulate(relativeTo.InverseTransformPoint(c));
		}
		return b;
	}
}
