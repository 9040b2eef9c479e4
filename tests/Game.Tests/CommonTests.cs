/*
 * Checks four client helpers on their own: a checkbox group that caps how many boxes can be
 * ticked, a countdown label, a sprite swap driven by a state message, and a hashtable that keeps
 * key order. Each test builds bare GameObjects and drives them by SendMessage or by private fields
 * set through TestUtil. It destroys what it made so later tests start clean.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using UnityEngine;
using Xunit;

public class CommonTests
{
	[Fact]
	public void CheckBoxLimitUndoesATickPastItAndReportsIt()
	{
		GameObject root = new GameObject("boxes");
		GlobUI_CheckBoxCtrl ctrl = root.AddComponent<GlobUI_CheckBoxCtrl>();
		// A limit of 2 with three boxes means the third tick is the one that goes past it.
		ctrl.SetChooseLimit(2);
		List<int> overflows = new List<int>();
		List<bool> full = new List<bool>();
		ctrl.onOverflow = delegate(int limit) { overflows.Add(limit); };
		ctrl.onFullStateChange = delegate(bool isFull) { full.Add(isFull); };
		UICheckbox[] boxes = new UICheckbox[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject go = new GameObject("box" + i);
			go.transform.parent = root.transform;
			boxes[i] = go.AddComponent<UICheckbox>();
			ctrl.RegistCheckBox(boxes[i]);
		}

		// Clicks go through SendMessage, so the boxes take the path a real click takes. The third
		// click is expected to be undone, to fire onOverflow once with the limit 2, and the second
		// click to fire onFullStateChange(true) once.
		boxes[0].gameObject.SendMessage("OnClick");
		boxes[1].gameObject.SendMessage("OnClick");
		boxes[2].gameObject.SendMessage("OnClick");

		Assert.True(boxes[0].isChecked && boxes[1].isChecked);
		Assert.False(boxes[2].isChecked);
		Assert.Equal(new[] { 2 }, overflows.ToArray());
		Assert.Equal(new[] { true }, full.ToArray());

		// Unticking box 0 drops the group below the limit (false), so box 2 can then be ticked and
		// refill it (true), which gives true, false, true.
		boxes[0].gameObject.SendMessage("OnClick");
		boxes[2].gameObject.SendMessage("OnClick");
		Assert.False(boxes[0].isChecked);
		Assert.True(boxes[2].isChecked);
		Assert.Equal(new[] { true, false, true }, full.ToArray());
		Object.DestroyImmediate(root);
	}

	[Fact]
	public void CountDownShowsSecondsOnlyWhileItsLabelIsEnabled()
	{
		GameObject go = new GameObject("countdown");
		UILabel label = go.AddComponent<UILabel>();
		ShowCountDown countDown = go.AddComponent<ShowCountDown>();
		TestUtil.Set(countDown, "m_LabelHintTime", label);
		// 125.5 is 2 minutes and 5.5 seconds, and the first frame is expected to show only the
		// whole seconds, "05".
		TestUtil.Set(countDown, "mEndWaitingTime", 125.5f);

		TestUtil.Frames(1);
		Assert.Equal("05", label.text);

		// With the label disabled, 60 frames must leave the cleared text alone, so the countdown
		// writes only while its label is enabled.
		label.enabled = false;
		label.text = "";
		TestUtil.Frames(60);
		Assert.Equal("", label.text);
		Object.DestroyImmediate(go);
	}

	[Fact]
	public void PressedSpriteShowsOnStateOneAndTheNormalOneComesBackOnZero()
	{
		GameObject go = new GameObject("button");
		UISprite sprite = go.AddComponent<UISprite>();
		sprite.spriteName = "normal";
		ChangeSpriteOnPressed press = go.AddComponent<ChangeSpriteOnPressed>();
		TestUtil.Set(press, "m_PressNameSpriteName", "pressed");
		// One frame runs first so the component can start before any state message arrives.
		TestUtil.Frames(1);

		// States 1 and 2 both keep the pressed sprite, and only state 0 brings back the name the
		// sprite had before.
		go.SendMessage("OnState", 1);
		Assert.Equal("pressed", sprite.spriteName);
		go.SendMessage("OnState", 2);
		Assert.Equal("pressed", sprite.spriteName);
		go.SendMessage("OnState", 0);
		Assert.Equal("normal", sprite.spriteName);
		Object.DestroyImmediate(go);
	}

	[Fact]
	public void OrderedHashtableKeepsTheOrderKeysCameInAndIgnoresARepeat()
	{
		XQHashtable table = new XQHashtable();
		table.Add("b", 1);
		table.Add("a", 2);
		// Adding "b" again keeps its first value 1 and its first place, so the keys stay b, a.
		table.Add("b", 3);
		List<object> keys = new List<object>();
		foreach (object key in table.Keys)
		{
			keys.Add(key);
		}
		Assert.Equal(new object[] { "b", "a" }, keys.ToArray());
		Assert.Equal(1, table["b"]);
	}
}
