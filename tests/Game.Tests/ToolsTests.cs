/*
 * Runs the tool and example scripts one at a time: each test builds its objects, fires a key
 * press, a click, a GUI button or Start, and reads the result. Private fields are read through
 * reflection with Held. The Engine is reset around every test, and the static JieShuShuoMing list
 * that the Spine test fills is cleared in Dispose.
 */
using System;
using System.Net.NetworkInformation;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The tool and example scripts, each from its key, click or Start to its result.</summary>
public class ToolsTests : IDisposable
{
	public ToolsTests() { Engine.Reset(); }
	public void Dispose() { Engine.Reset(); JieShuShuoMing.shiBairenWuTetrue.Clear(); }

	/// <summary>
	/// GetField with these flags finds only instance fields, public or not, that are declared on or
	/// visible from the runtime type. A private field of a base class is not found, and a missing
	/// field makes GetValue throw on null.
	/// </summary>
	static T Held<T>(object script, string field) { return (T)script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script); }

	[Fact]
	public void GetMacListsThisMachinesAdaptersAndAddresses()
	{
		PhoneMacIp mac = new GameObject("PhoneMacIp").AddComponent<PhoneMacIp>();
		Engine.Step();
		// ClickGui presses the OnGUI button labelled "getMac"; the next Step lets the script's
		// text update.
		Engine.ClickGui("getMac");
		Engine.Step();
		NetworkInterface[] all = NetworkInterface.GetAllNetworkInterfaces();
		string text = Held<string>(mac, "strMac");
		// The text starts with the adapter count, then gives a Name and a Mac entry for each
		// adapter.
		Assert.StartsWith(all.Length.ToString(), text);
		foreach (NetworkInterface n in all) Assert.Contains("Name = " + n.Name + ";", text);
		foreach (NetworkInterface n in all) Assert.Contains("Mac = " + n.GetPhysicalAddress() + "\n", text);
	}

	[Fact]
	public void KeyKEncryptsUnderAKeyRowAndDecryptsBack()
	{
		KeyContentTest test = new GameObject("KeyContentTest").AddComponent<KeyContentTest>();
		Input.PressKey(KeyCode.K);
		Engine.Step();
		// Pressing K stores the encrypted form of the fixed string, which must differ from it, and
		// the decrypted form, which must match it again.
		Assert.NotEqual("xxsy904", Held<string>(test, "strdes"));
		Assert.Equal("xxsy904", Held<string>(test, "strdesdecodde"));
	}

	[Fact]
	public void KeyACountsTheInputsGb2312BytesChineseAsTwo()
	{
		GameObject input = new GameObject("Input");
		input.AddComponent<UILabel>().text = "中文ab1";
		InputTest test = input.AddComponent<InputTest>();
		Input.PressKey(KeyCode.A);
		Engine.Step();
		// In GB2312 the two Chinese characters take 2 bytes each and "ab1" takes 1 byte per
		// character: 2×2 + 3 = 7.
		Assert.Equal(7, Held<int>(test, "len"));
	}

	/// <summary>
	/// Binds the slot first, then adds a label whose text is the object's name and links it to the
	/// slot. The returned label lets the test read what the slot displays.
	/// </summary>
	static UILabel Slot<T>(string name, Action<T> bind) where T : UIItemSlot
	{
		GameObject go = new GameObject(name);
		bind(go.AddComponent<T>());
		UILabel label = go.AddComponent<UILabel>();
		label.text = name;
		go.GetComponent<T>().label = label;
		return label;
	}

	[Fact]
	public void EquipItemsEquipsAtStartARandomItemOnClickAndSlotsShowTheEquipment()
	{
		InvEquipment hero = null;
		UILabel weapon = null, shield = null, bag = null;
		// All objects are built in one Build call; the single Step after it runs their start-up.
		Engine.Build(() =>
		{
			InvDatabase db = new GameObject("Database").AddComponent<InvDatabase>();
			db.items.Add(new InvBaseItem { id16 = 0, name = "Sword", slot = InvBaseItem.Slot.Weapon });
			db.items.Add(new InvBaseItem { id16 = 1, name = "Shield", slot = InvBaseItem.Slot.Shield });
			hero = new GameObject("Hero").AddComponent<InvEquipment>();
			hero.gameObject.AddComponent<EquipItems>().itemIDs = new[] { 0, 1 };
			new GameObject("Random").AddComponent<EquipRandomItem>().equipment = hero;
			weapon = Slot<UIEquipmentSlot>("Weapon", s => { s.equipment = hero; s.slot = InvBaseItem.Slot.Weapon; });
			shield = Slot<UIEquipmentSlot>("Shield", s => { s.equipment = hero; s.slot = InvBaseItem.Slot.Shield; });
			UIItemStorage storage = new GameObject("Bag").AddComponent<UIItemStorage>();
			bag = Slot<UIStorageSlot>("Bag0", s => { s.storage = storage; s.slot = 0; });
		});
		Engine.Step();
		InvGameItem sword = hero.GetItem(InvBaseItem.Slot.Weapon), guard = hero.GetItem(InvBaseItem.Slot.Shield);
		Assert.Equal(sword.name, weapon.text);
		// Equipped names end with the base item's name after a generated prefix.
		Assert.EndsWith(" Sword", weapon.text);
		Assert.EndsWith(" Shield", shield.text);
		// EquipItems removes itself once it has equipped the items.
		Assert.Null(GameObject.Find("Hero").GetComponent<EquipItems>());

		Engine.Click(GameObject.Find("Random"));
		Engine.Step();
		InvGameItem w = hero.GetItem(InvBaseItem.Slot.Weapon), s = hero.GetItem(InvBaseItem.Slot.Shield);
		// The XOR requires exactly one of the two slots to hold a new item after the click.
		Assert.True(w != sword ^ s != guard);
		Assert.Equal((w != sword ? w : s).name, (w != sword ? weapon : shield).text);
		// The new item's level falls between 1 and 50, inclusive.
		Assert.InRange((w != sword ? w : s).itemLevel, 1, 50);

		sword = hero.GetItem(InvBaseItem.Slot.Weapon);
		// Clicking the weapon slot and then the bag slot moves the sword into the bag, and the
		// empty weapon slot shows "Weapon" again.
		Engine.Click(weapon.gameObject);
		Engine.Click(bag.gameObject);
		Engine.Step();
		Assert.Equal(sword.name, bag.text);
		Assert.Equal("Weapon", weapon.text);
	}

	/// <summary>
	/// Returns the entry currently playing on the given track, as a string compared against
	/// animation names.
	/// </summary>
	static string Playing(GameObject go, int track) { return go.GetComponent<SkeletonAnimation>().state.GetCurrent(track).ToString(); }

	[Fact]
	public void SpineCharactersGetSkinsAndAnimationsSpineboyJumpsThenRunsAndKeysShowBubbles()
	{
		// With this order, the skins come out as rw_3002 on Man2 and rw_3065a on Man1.
		JieShuShuoMing.shiBairenWuTetrue.AddRange(new[] { "3002", "3065a" });
		GameObject boy = null, raptor = null;
		Engine.Build(() =>
		{
			// SpineChange and SetAnimator sit on Animation under GameAdjust, and each creates a
			// "man" child under Man1 and Man2.
			GameObject anim = new GameObject("Animation", typeof(SpineChange), typeof(SetAnimator));
			anim.transform.parent = new GameObject("GameAdjust").transform;
			new GameObject("Man1").transform.parent = anim.transform;
			new GameObject("Man2").transform.parent = anim.transform;
			boy = new GameObject("spineboy", typeof(SkeletonAnimation), typeof(Spineboy));
			raptor = new GameObject("raptor", typeof(SkeletonAnimation), typeof(Raptor));
		});
		Engine.Step();
		GameObject left = GameObject.Find("Man1/man"), right = GameObject.Find("Man2/man");
		Assert.Equal("rw_3065a", left.GetComponent<SkeletonAnimation>().skeleton.Skin.Name);
		Assert.Equal("daiji00", Playing(left, 1));
		Assert.Equal("rw_3002", right.GetComponent<SkeletonAnimation>().skeleton.Skin.Name);
		// Man1, the parent of the left character, is placed at x = -300.
		Assert.Equal(-300f, left.transform.parent.localPosition.x);
		Assert.Equal("jump", Playing(boy, 0));
		Assert.Equal("empty", Playing(raptor, 1));

		// After A and 60 frames, spineboy runs and a speech bubble shows under Man1. Clicking
		// spineboy sets jump again.
		Input.PressKey(KeyCode.A);
		Engine.RunFrames(60);
		Assert.Equal("run", Playing(boy, 0));
		Assert.Equal("asdasdasdasdasdasd", GameObject.Find("Man1/Label(Clone)").GetComponent<UILabel>().text);
		Engine.Click(boy);
		Assert.Equal("jump", Playing(boy, 0));
		// S removes Man1's bubble and shows one under Man2. After 50 more frames, every bubble is
		// gone, spineboy is back to run and the raptor plays gungrab.
		Input.PressKey(KeyCode.S);
		Engine.RunFrames(10);
		Assert.Null(GameObject.Find("Man1/Label(Clone)"));
		Assert.Equal("asdasdasdavzxcxzasdas", GameObject.Find("Man2/Label(Clone)").GetComponent<UILabel>().text);
		Engine.RunFrames(50);
		Assert.Equal("run", Playing(boy, 0));
		Assert.Equal("gungrab", Playing(raptor, 1));
		Assert.Null(GameObject.Find("Label(Clone)"));
	}

	[Fact]
	public void BackgroundChunksFollowTheDragAndSwapInTheNextOnes()
	{
		GameObject scroll = null;
		GameObject[] chunk = new GameObject[3];
		Engine.Build(() =>
		{
			new GameObject("Camera", typeof(Camera)).tag = "MainCamera";
			scroll = new GameObject("Scroll", typeof(MainTest));
			// The chunks sit 2 units apart, at y 0, 2 and 4.
			for (int i = 0; i < 3; i++) { chunk[i] = new GameObject("obj" + i); chunk[i].transform.parent = scroll.transform; chunk[i].transform.localPosition = new Vector3(0, 2 * i, 0); }
		});
		// The drag moves the object that holds MainTest and the chunks.
		Action<float, int> drag = (dy, frames) => { for (int f = 0; f < frames; f++) { scroll.transform.localPosition += new Vector3(0, dy, 0); Engine.Step(); } };

		// Forty-five steps of -0.1 move the holder down 4.5 units. After that, chunk 0 is
		// destroyed, the other two are renamed obj0 and obj1, and a new obj2 is placed 2 units
		// above chunk 2.
		drag(-0.1f, 45);
		GameObject top = GameObject.Find("obj2");
		Assert.True(chunk[0] == null);
		Assert.Same(chunk[1], GameObject.Find("obj0"));
		Assert.Same(chunk[2], GameObject.Find("obj1"));
		Assert.DoesNotContain(top, chunk);
		Assert.Same(scroll.transform, top.transform.parent);
		Assert.Equal(chunk[2].transform.position.y + 2f, top.transform.position.y, 3);

		// Ten steps of +0.1 move back 1 unit. This destroys the added top, returns the old names
		// and places a new obj0 2 units below chunk 1.
		drag(0.1f, 10);
		Assert.True(top == null);
		Assert.Same(chunk[2], GameObject.Find("obj2"));
		Assert.Same(chunk[1], GameObject.Find("obj1"));
		Assert.Equal(chunk[1].transform.position.y - 2f, GameObject.Find("obj0").transform.position.y, 3);
	}

	[Fact]
	public void ScoreDigitsShowOnlyTheNewScoreWhenItChangesAgain()
	{
		UILabel score = null;
		Engine.Build(() => { score = new GameObject("Score", typeof(UISprite), typeof(UILabel), typeof(NumParsePicture)).GetComponent<UILabel>(); score.text = "12"; });
		Engine.Step();
		score.text = "345";
		Engine.RunFrames(2);
		Transform t = score.transform;
		Assert.Equal(3, t.childCount);
		// After the second change, only the three digits of "345" remain as children, at x = 100·i
		// − 100, which gives −100, 0 and 100.
		for (int i = 0; i < 3; i++) Assert.Equal(new Vector3(100 * i - 100, 0, 0), t.GetChild(i).localPosition);
	}

	[Fact]
	public void ScrollViewClipKeepsToTheScaleWhenTheScreenWidthChangesAgain()
	{
		UIPanel clip = null;
		Engine.Build(() =>
		{
			ScrollViewHandle h = new GameObject("Handle").AddComponent<ScrollViewHandle>();
			h.obj1 = new GameObject("obj1").transform;
			h.obj1.localScale = new Vector3(2, 2, 1);
			h.obj2 = new GameObject("obj2").transform;
			h.obj_father = new GameObject("father").transform;
			clip = new GameObject("Scroll View").AddComponent<UIPanel>();
			clip.transform.parent = h.obj_father;
			clip.baseClipRegion = new Vector4(0, 0, 100, 200);
		});
		int width = Screen.width;
		Engine.Step();
		Screen.width = width * 2;
		// The finally restores the width, so a failing Step does not leave the doubled width for
		// other tests.
		try { Engine.Step(); } finally { Screen.width = width; }
		// The new region is the 100×200 region times obj1's scale of 2.
		Assert.Equal(new Vector4(0, 0, 200, 400), clip.baseClipRegion);
	}
}
