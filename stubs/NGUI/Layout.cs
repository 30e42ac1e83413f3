// Stand-in for NGUI's layout components: UIGrid (fixed cells), UITable (columns sized by the widgets
// in each child), UIScrollView (ResetPosition to the content's top-left) and UICenterOnChild. They move
// the children's transforms as NGUI 3 does, at Start and when asked.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }
	public delegate void OnReposition();
	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public int maxPerLine;
	public float cellWidth = 200f, cellHeight = 200f;
	public bool hideInactive = true;
	/// <summary>Old NGUI's switch for sorting by name.</summary>
	public bool sorted;
	public OnReposition onReposition;
	public Comparison<Transform> onCustomSort;
	bool mReposition;

	/// <summary>
	/// Unlike NGUI's UIGrid, this stub has no repositionNow setter, so nothing here ever sets
	/// mReposition and Update only turns the component off. A later layout needs a direct
	/// Reposition call.
	/// </summary>
	void Start() { Reposition(); enabled = false; }
	void Update() { if (mReposition) Reposition(); enabled = false; }

	public static int SortByName(Transform a, Transform b) { return string.CompareOrdinal(a.name, b.name); }
	public static int SortHorizontal(Transform a, Transform b) { return a.localPosition.x.CompareTo(b.localPosition.x); }
	public static int SortVertical(Transform a, Transform b) { return b.localPosition.y.CompareTo(a.localPosition.y); }

	/// <summary>The children to lay out (active ones when hideInactive), in order.</summary>
	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (t != null && (!hideInactive || t.gameObject.activeSelf)) list.Add(t);
		}
		Sorting s = sorted && sorting == Sorting.None ? Sorting.Alphabetic : sorting;
		if (s == Sorting.Alphabetic) Stable(list, SortByName);
		else if (s == Sorting.Horizontal) Stable(list, SortHorizontal);
		else if (s == Sorting.Vertical) Stable(list, SortVertical);
		else if (s == Sorting.Custom && onCustomSort != null) Stable(list, onCustomSort);
		return list;
	}

	/// <summary>
	/// NGUI sorts with List.Sort, which may reorder items that compare equal. This stub breaks ties
	/// by the children's previous order, so equal names or positions keep their sibling order.
	/// </summary>
	internal static void Stable(List<Transform> list, Comparison<Transform> cmp)
	{
		List<Transform> copy = new List<Transform>(list);
		list.Sort((a, b) => { int c = cmp(a, b); return c != 0 ? c : copy.IndexOf(a).CompareTo(copy.IndexOf(b)); });
	}

	/// <summary>Puts the children in cells, maxPerLine to a line (0: one line), then shifts them for the pivot.</summary>
	public void Reposition()
	{
		mReposition = false;
		List<Transform> list = GetChildList();
		int x = 0, y = 0, maxX = 0, maxY = 0;
		foreach (Transform t in list)
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z);
			maxX = Math.Max(maxX, x); maxY = Math.Max(maxY, y);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
		if (pivot != UIWidget.Pivot.TopLeft)
		{
			Vector2 po = NGUIMath.GetPivotOffset(pivot);
			float fx, fy;
			if (arrangement == Arrangement.Horizontal) { fx = Mathf.Lerp(0f, maxX * cellWidth, po.x); fy = Mathf.Lerp(-maxY * cellHeight, 0f, po.y); }
			else { fx = Mathf.Lerp(0f, maxY * cellWidth, po.x); fy = Mathf.Lerp(-maxX * cellHeight, 0f, po.y); }
			foreach (Transform t in list) { Vector3 p = t.localPosition; t.localPosition = new Vector3(p.x - fx, p.y - fy, p.z); }
		}
		if (onReposition != null) onReposition();
	}
}

public class UITable : MonoBehaviour
{
	public enum Direction { Down, Up }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }
	public delegate void OnReposition();
	public int columns;
	public Direction direction = Direction.Down;
	public Sorting sorting = Sorting.None;
	public bool hideInactive = true;
	public Vector2 padding = Vector2.zero;
	public OnReposition onReposition;
	public Comparison<Transform> onCustomSort;
	bool mReposition;

	public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

	void Start() { Reposition(); enabled = false; }
	void LateUpdate() { if (mReposition) Reposition(); enabled = false; }

	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (t != null && (!hideInactive || t.gameObject.activeSelf)) list.Add(t);
		}
		if (sorting == Sorting.Alphabetic) UIGrid.Stable(list, UIGrid.SortByName);
		else if (sorting == Sorting.Horizontal) UIGrid.Stable(list, UIGrid.SortHorizontal);
		else if (sorting == Sorting.Vertical) UIGrid.Stable(list, UIGrid.SortVertical);
		else if (sorting == Sorting.Custom && onCustomSort != null) UIGrid.Stable(list, onCustomSort);
		return list;
	}

	/// <summary>
	/// Lays the children out left to right, `columns` to a row (0: one row), each column as wide as its
	/// widest child and each row as tall as its tallest, padding around every cell; rows go down (or up).
	/// A child's size is the box around its widgets.
	/// </summary>
	public void Reposition()
	{
		mReposition = false;
		List<Transform> list = GetChildList();
		int cols = columns > 0 ? columns : Math.Max(list.Count, 1);
		int rows = (list.Count + cols - 1) / cols;
		NGUIMath.Box[] boxes = new NGUIMath.Box[list.Count];
		float[] colW = new float[cols], rowH = new float[Math.Max(rows, 1)];
		for (int i = 0; i < list.Count; i++)
		{
			NGUIMath.Box b = NGUIMath.CalculateRelativeWidgetBounds(list[i], list[i], !hideInactive);
			Vector3 s = list[i].localScale;
			b.min = Vector3.Scale(b.min, s); b.max = Vector3.Scale(b.max, s);
			boxes[i] = b;
			colW[i % cols] = Math.Max(colW[i % cols], b.size.x);
			rowH[i / cols] = Math.Max(rowH[i / cols], b.size.y);
		}
		float yOffset = 0f;
		for (int r = 0; r < rows; r++)
		{
			float xOffset = 0f;
			for (int c = 0; c < cols && r * cols + c < list.Count; c++)
			{
				Transform t = list[r * cols + c];
				NGUIMath.Box b = boxes[r * cols + c];
				float x = xOffset + padding.x - b.min.x;
				float y = direction == Direction.Down ? -yOffset - padding.y - b.max.y : yOffset + padding.y - b.min.y;
				t.localPosition = new Vector3(x, y, t.localPosition.z);
				xOffset += colW[c] + padding.x * 2f;
			}
			yOffset += rowH[r] + padding.y * 2f;
		}
		if (onReposition != null) onReposition();
	}
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
	public Movement movement = Movement.Horizontal;
	public Vector2 customMovement = new Vector2(1f, 0f);
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	public UIScrollBar horizontalScrollBar, verticalScrollBar;
	UIPanel mPanel;

	public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }
	public bool canMoveHorizontally { get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); } }
	public bool canMoveVertically { get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); } }
	/// <summary>The box around the content's widgets, in this object's space.</summary>
	public NGUIMath.Box bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

	/// <summary>Scrolls so the content's contentPivot corner sits at the same corner of the panel's area.</summary>
	public void ResetPosition()
	{
		// NGUI also skips the reset when the scroll view component itself is disabled; this stub
		// checks only that the object is active in the hierarchy.
		if (!gameObject.activeInHierarchy) return;
		Vector2 pv = NGUIMath.GetPivotOffset(contentPivot);
		SetDragAmount(pv.x, 1f - pv.y);
	}

	/// <summary>0..1 across the content on each axis, NGUI's SetDragAmount: moves this object and offsets the panel's clip the other way.</summary>
	public void SetDragAmount(float x, float y)
	{
		if (panel == null) return;
		NGUIMath.Box b = bounds;
		if (!b.any || b.min.x == b.max.x || b.min.y == b.max.y) return;
		Vector4 clip = panel.finalClipRegion;
		float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
		float left = b.min.x + hx, right = b.max.x - hx, bottom = b.min.y + hy, top = b.max.y - hy;
		if (panel.clipping == UIPanel.Clipping.SoftClip) { left -= panel.clipSoftness.x; right += panel.clipSoftness.x; bottom -= panel.clipSoftness.y; top += panel.clipSoftness.y; }
		float ox = Mathf.Lerp(left, right, x), oy = Mathf.Lerp(top, bottom, y);
		Vector3 pos = transform.localPosition;
		if (canMoveHorizontally) pos.x += clip.x - ox; else ox = clip.x;
		if (canMoveVertically) pos.y += clip.y - oy; else oy = clip.y;
		transform.localPosition = pos;
		Vector4 cr = panel.baseClipRegion;
		panel.clipOffset = new Vector2(ox - cr.x, oy - cr.y);
		if (horizontalScrollBar != null) horizontalScrollBar.value = x;
		if (verticalScrollBar != null) verticalScrollBar.value = y;
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);
	public OnCenterCallback onCenter;
	public GameObject centeredObject { get; private set; }

	void OnEnable() { Recenter(); }

	/// <summary>Moves the scroll view so that the active child nearest the panel's centre is in the centre.</summary>
	public void Recenter()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel == null) return;
		Vector4 clip = panel.finalClipRegion;
		Vector3 center = panel.transform.TransformPoint(new Vector3(clip.x, clip.y, 0f));
		Transform closest = null;
		float best = float.MaxValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			float d = Vector3.Distance(t.position, center);
			if (d < best) { best = d; closest = t; }
		}
		CenterOn(closest, panel, center);
	}

	/// <summary>
	/// NGUI moves the panel there over time with a SpringPanel. This stub jumps at once, so the
	/// panel position and clip offset already hold their final values when onCenter runs.
	/// </summary>
	void CenterOn(Transform target, UIPanel panel, Vector3 center)
	{
		centeredObject = target == null ? null : target.gameObject;
		if (target != null)
		{
			Transform pt = panel.transform;
			Vector3 offset = pt.InverseTransformPoint(target.position) - pt.InverseTransformPoint(center);
			UIScrollView sv = panel.GetComponent<UIScrollView>();
			if (sv != null && !sv.canMoveHorizontally) offset.x = 0f;
			if (sv != null && !sv.canMoveVertically) offset.y = 0f;
			offset.z = 0f;
			Vector3 lp = pt.localPosition;
			pt.localPosition = lp - Vector3.Scale(offset, pt.localScale);
			panel.clipOffset = new Vector2(panel.clipOffset.x + offset.x, panel.clipOffset.y + offset.y);
		}
		if (onCenter != null) onCenter(centeredObject);
	}
}
