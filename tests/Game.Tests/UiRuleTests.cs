/*
 * Exercises three UI components without a scene: LongPressEventTrigger's timing,
 * InfiniteScrollRect's recycling of rows, and FlowText's scrolling of a text taller than its mask.
 * Objects are built by hand with RectTransforms, and pointer events are called directly. Time runs
 * with Host.RunFrames at about a thirtieth of a second a frame, as 13 frames give the 0.43 s noted
 * below.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class UiRuleTests
{
	// A list row's own height, as a prefab's LayoutElement would give it (the stand-in has no LayoutElement).
	class RowHeight : MonoBehaviour, ILayoutElement
	{
		public void CalculateLayoutInputHorizontal() { }
		public void CalculateLayoutInputVertical() { }
		public float minWidth { get { return 0f; } }
		public float preferredWidth { get { return 300f; } }
		public float flexibleWidth { get { return -1f; } }
		public float minHeight { get { return 0f; } }
		/// <summary>
		/// Each row's 100 is what the VerticalLayoutGroup gives it, so five rows make the content's
		/// 500. The -1 flexible sizes leave the rows no extra share.
		/// </summary>
		public float preferredHeight { get { return 100f; } }
		public float flexibleHeight { get { return -1f; } }
		public int layoutPriority { get { return 1; } }
	}

	/// <summary>
	/// SetParent with false keeps the local values set here rather than the world position, and the
	/// anchored position starts at zero.
	/// </summary>
	static RectTransform Rect(string name, Transform parent, Vector2 anchorMin, Vector2 anchorMax, Vector2 pivot, Vector2 size)
	{
		var rt = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
		if (parent != null) rt.SetParent(parent, false);
		rt.anchorMin = anchorMin; rt.anchorMax = anchorMax; rt.pivot = pivot; rt.sizeDelta = size;
		rt.anchoredPosition = Vector2.zero;
		return rt;
	}

	// A vertical list 400 high (pivot centred), a content of 5 rows of 100 anchored at its top, showing data 0..4 of totalCount.
	static InfiniteScrollRect VerticalList(int totalCount, List<(string row, int index)> updates)
	{
		Vector2 mid = new Vector2(0.5f, 0.5f), top = new Vector2(0.5f, 1f);
		var view = Rect("list", null, mid, mid, mid, new Vector2(300f, 400f));
		var scroll = view.gameObject.AddComponent<InfiniteScrollRect>();
		scroll.horizontal = false; scroll.vertical = true;
		scroll.viewport = Rect("viewport", view, Vector2.zero, Vector2.one, mid, Vector2.zero);
		// The content is 500 high at the view's top and the view is 400, so the content can move
		// up 100 before its bottom edge shows.
		scroll.content = Rect("content", scroll.viewport, new Vector2(0f, 1f), Vector2.one, top, new Vector2(0f, 500f));
		scroll.content.gameObject.AddComponent<VerticalLayoutGroup>();
		for (int i = 0; i < 5; i++)
			Rect("row" + i, scroll.content, top, top, mid, new Vector2(300f, 100f)).gameObject.AddComponent<RowHeight>();
		// Each rebind is logged as the row's name and its new data index.
		scroll.onItemUpdated += (item, index) => updates.Add((item.name, index));
		scroll.OnStart(5, totalCount);
		// These frames let the layout place the rows before a test moves the content.
		Host.RunFrames(2);
		return scroll;
	}

	[Fact]
	public void LongPressFiresOnceAfterPressTimeAndSetsIsLongPress()
	{
		Host.Reset();
		var trigger = new GameObject("button").AddComponent<LongPressEventTrigger>();
		trigger.pressTime = 0.5f;
		int calls = 0;
		trigger.onLongPress.AddListener(() => calls++);

		trigger.OnPointerDown(new PointerEventData(EventSystem.current));
		Host.RunFrames(13);                       // 0.43 s: not yet
		Assert.Equal(0, calls);
		Assert.False(trigger.isLongPress);
		Host.RunFrames(4);                        // 0.57 s
		Assert.Equal(1, calls);
		Assert.True(trigger.isLongPress);
		// While the press is held on, the listener is not called a second time.
		Host.RunFrames(30);                       // still held: no second call
		trigger.OnPointerUp(new PointerEventData(EventSystem.current));
		Assert.Equal(1, calls);
		Assert.True(trigger.isLongPress);         // stays set until the next press
	}

	[Fact]
	public void LongPressIsCancelledByPointerUpOrExitBeforePressTime()
	{
		Host.Reset();
		var trigger = new GameObject("button").AddComponent<LongPressEventTrigger>();
		trigger.pressTime = 0.5f;
		int calls = 0;
		trigger.onLongPress.AddListener(() => calls++);

		trigger.OnPointerDown(new PointerEventData(EventSystem.current));
		// About 0.33 s, short of the 0.5 s press time, passes before each release.
		Host.RunFrames(10);
		trigger.OnPointerUp(new PointerEventData(EventSystem.current));
		Host.RunFrames(30);
		trigger.OnPointerDown(new PointerEventData(EventSystem.current));
		Host.RunFrames(10);
		trigger.OnPointerExit(new PointerEventData(EventSystem.current));
		// Thirty more frames after each cancel show that no timer keeps running.
		Host.RunFrames(30);

		Assert.Equal(0, calls);
		Assert.False(trigger.isLongPress);
	}

	[Fact]
	public void InfiniteScrollRecyclesTheFirstRowAsTheNextIndexWhenTheBottomEdgeIsExposed()
	{
		Host.Reset();
		var updates = new List<(string row, int index)>();
		var scroll = VerticalList(20, updates);
		Assert.Empty(updates);                    // at rest, at the top: nothing moves

		scroll.content.anchoredPosition = new Vector2(0f, 100f);   // scrolled to the bottom of the 5 rows
		Host.RunFrames(1);

		// The first row is rebound as index 5, the one after the shown 0..4.
		Assert.Equal(new[] { ("row0", 5) }, updates);
		Assert.Equal("row0", scroll.content.GetChild(4).name);     // moved to the end
		Assert.Equal(0f, scroll.content.anchoredPosition.y, 3);    // shifted back by the row's 100
	}

	[Fact]
	public void InfiniteScrollDoesNotRecyclePastTheLastIndex()
	{
		Host.Reset();
		var updates = new List<(string row, int index)>();
		// With six items, index 5 is the only one past the shown rows, so the second push to the
		// bottom has nothing to bind.
		var scroll = VerticalList(6, updates);
		int ends = 0;
		scroll.onEndScroll.AddListener(() => ends++);

		scroll.content.anchoredPosition = new Vector2(0f, 100f);
		Host.RunFrames(1);                        // binds index 5, the last one
		scroll.content.anchoredPosition = new Vector2(0f, 100f);
		Host.RunFrames(3);

		Assert.Equal(new[] { ("row0", 5) }, updates);
		// The end of the list is reported once.
		Assert.Equal(1, ends);
		Assert.Equal(100f, scroll.content.anchoredPosition.y, 3);  // no shift without a recycle
	}

	[Fact]
	public void InfiniteScrollRecyclesOnANormalizedPositionJump()
	{
		Host.Reset();
		var updates = new List<(string row, int index)>();
		var scroll = VerticalList(20, updates);

		scroll.verticalNormalizedPosition = 0f;   // jump to the bottom, as a scrollbar would; no frame needed

		// This is the same recycle as a drag, with the content shifted back to 0.
		Assert.Equal(new[] { ("row0", 5) }, updates);
		Assert.Equal(0f, scroll.content.anchoredPosition.y, 3);
	}

	[Fact]
	public void FlowTextScrollsATallTextUpByItsOverflowThenFinishes()
	{
		Host.Reset();
		Vector2 top = new Vector2(0.5f, 1f);
		// A mask 40 high sits over a label fitted to five lines of 20, so the text overflows by
		// 60.
		var mask = Rect("mask", null, top, top, top, new Vector2(200f, 40f));
		var label = Rect("label", mask, top, top, top, new Vector2(200f, 20f)).gameObject.AddComponent<Text>();
		label.fontSize = 20;
		label.text = "1\n2\n3\n4\n5";             // 100 high once fitted
		var flow = mask.gameObject.AddComponent<Unit.FlowText>();
		// Reflection fills the private fields that a prefab would set.
		typeof(Unit.FlowText).GetField("mTarget", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(flow, label);
		typeof(Unit.FlowText).GetField("mMask", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(flow, mask);
		flow.duration = 1f;
		int finished = 0;
		flow.AddFlowEndCallBack(() => finished++);
		Host.RunFrames(1);                        // Start fits the text

		flow.Play();
		// Fifteen frames is about half the 1 s duration, so the text is moving but not yet at the
		// end.
		Host.RunFrames(15);
		Assert.True(flow.isPlay);
		Assert.InRange(label.rectTransform.anchoredPosition.y, 1f, 59f);
		// Thirty-two frames in all runs past the duration, so the text has stopped at the full
		// overflow and the callback was called once.
		Host.RunFrames(17);
		Assert.False(flow.isPlay);
		Assert.Equal(60f, label.rectTransform.anchoredPosition.y, 3);   // 100 text - 40 mask
		Assert.Equal(1, finished);
	}
}
