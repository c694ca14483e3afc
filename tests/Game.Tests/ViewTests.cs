using System;
using UnityEngine;
using Xunit;

/// <summary>Views, sub views and messages in the main scene, with a level the test lays out.</summary>
public class ViewTests : GameTest
{
	private const string FRONT_ID = "MiddleLamella1_front";
	private const string DIAL_ID = "MiddleLamella1_back_diallock";
	private const string FRONT = "View_MiddleLamella1_front(Clone)";
	private const string DIAL = "View_MiddleLamella1_back_diallock(Clone)";

	private static void flickDown()
	{
		Host.Flick(320f, 300f, 320f, 100f);
		Host.Wait(1.5f);
	}

	[Fact]
	public void J09_ChangeViewGimmicksOpenTheNamedViewAndSubViewsCloseAgain()
	{
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			Gimmick<Gimmick_ChangeView>(v, 21, -200f, 200f).changeViewName = "View_" + DIAL_ID;
			Gimmick<Gimmick_ChangeView_hashira>(v, 22, 0f, 200f).changeViewName = DIAL_ID;
			Gimmick<Gimmick_ChangeView_Deck2_back>(v, 23, 200f, 200f).changeViewName = DIAL_ID;
			Gimmick_ChangeView_MiddleLamella2_back tHole = Gimmick<Gimmick_ChangeView_MiddleLamella2_back>(v, 24, -200f, 0f);
			tHole.changeViewName = DIAL_ID;
			tHole.changeview_hole = Parts.Art("changeview_hole", v);
			Gimmick<Gimmick_ChangeView_DeleteItem>(v, 25, 0f, 0f).changeViewName = DIAL_ID;
			Gimmick<Debug_Gimmick_ChangeView>(v, 26, 200f, 0f).changeViewName = DIAL_ID;
			Gimmick_ChangeView tSub = Gimmick<Gimmick_ChangeView>(v, 27, -200f, -200f);
			tSub.changeViewName = DIAL_ID;
			tSub.subView = true;
			Gimmick<Gimmick_OpenSubView>(v, 20, 200f, -200f).addViewStringID = DIAL_ID;
		}));
		foreach (string tGimmick in new[] { "Gimmick_021", "Gimmick_022", "Gimmick_023", "Gimmick_024", "Gimmick_025", "Gimmick_026" })
		{
			Host.Tap(tGimmick);
			Host.Wait(3f);
			Assert.True(Shows(DIAL) && !Shows(FRONT), tGimmick);
			flickDown();
			Assert.True(Shows(FRONT), tGimmick);
		}

		Host.Tap("Gimmick_027");
		Host.Wait(0.1f);
		Assert.True(Shows(DIAL) && Shows(FRONT));
		Host.Tap("close");
		Host.Wait(0.1f);
		Assert.False(Shows(DIAL));
		Host.Tap("Gimmick_020");
		Host.Wait(0.1f);
		Assert.True(Shows(DIAL));
		Host.Tap("Blind");
		Host.Wait(0.1f);
		Assert.False(Shows(DIAL));
		Host.Tap("Gimmick_020");
		flickDown();
		Assert.False(Shows(DIAL));
		Assert.True(Shows(FRONT));
	}

	[Fact]
	public void AViewGimmickWithAKeyItemAsksForItOnce()
	{
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			Gimmick_ChangeView_CheckItem tDoor = Gimmick<Gimmick_ChangeView_CheckItem>(v, 28, 0f, 0f);
			tDoor.changeViewName = DIAL_ID;
			tDoor.keyItemID = 11;
			tDoor.tappedComment = "鍵穴がある。";
		}));
		Host.Tap("Gimmick_028");
		Host.Wait(3f);
		Assert.False(Shows(DIAL));
		Assert.Equal("鍵穴がある。", Find<TextMesh>("Text").text.Trim());
		Host.Tap("TextBack");

		Menu_ItemSlot.getInstamce().addItem(11);
		Host.Click(55f, 60f);
		Host.Tap("Gimmick_028");
		Host.Wait(3f);
		Assert.True(Shows(DIAL));
		Assert.Null(Menu_ItemSlot.getInstamce().getItemSlot(1).getItem());
		flickDown();
		Host.Tap("Gimmick_028");
		Host.Wait(3f);
		Assert.True(Shows(DIAL));
	}

	[Fact]
	public void J11_ATapTextOpensTheWrappedTextAndAFlickDownClosesItForGood()
	{
		Action tLevel = () => Layout(FRONT_ID, v => Gimmick<Gimmick_Tap_Text>(v, 30, 0f, 0f).text = "この部屋には古い時計がある。針は止まったままだ。");
		Start("MAIN", tLevel);
		Host.Tap("Gimmick_030");
		Assert.Equal("この部屋には古い時計がある。針は止まっ\nたままだ。\n", Find<TextMesh>("Text").text);
		Assert.True(Shows("guide_SwipeDown"));
		Host.Flick(320f, 700f, 320f, 500f);
		Host.Wait(0.1f);
		Assert.False(Shows("TextWindow(Clone)"));
		Assert.False(Shows("Gimmick_030"));

		Restart("MAIN", tLevel);
		Host.Wait(0.1f);
		Assert.False(Shows("Gimmick_030"));
	}

	[Fact]
	public void AnAwakeTextOpensByItselfWithVibrationAndTextBackClosesIt()
	{
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			Gimmick_ChengeView_Text tText = Gimmick<Gimmick_ChengeView_Text>(v, 31, 0f, 0f);
			tText.text = "船が揺れた。";
			tText.awakeText = true;
			tText.vibration = true;
		}));
		Assert.True(Shows("TextWindow(Clone)"));
		Assert.Equal(1, Logged("Handheld.Vibrate"));
		Assert.True(Gimmicks.GetInstance().GetGimmick(31).isFinish());
		Host.Tap("TextBack");
		Host.Wait(0.1f);
		Assert.False(Shows("TextWindow(Clone)"));
	}

	[Fact]
	public void AOneTimeGimmickPlaysOnceAndNeverAgain()
	{
		Action tLevel = () => Layout(FRONT_ID, v => Gimmick<Gimmick_OneTime>(v, 32, 0f, 0f).awakeSE = SEList.SE_1);
		Start("MAIN", tLevel);
		Host.Wait(0.6f);
		Assert.Equal(1, Logged("PlaySE Sounds/SE_1"));
		Restart("MAIN", tLevel);
		Host.Wait(1f);
		Assert.Equal(0, Logged("PlaySE Sounds/SE_1"));
		Assert.False(Shows("Gimmick_032"));
	}

	[Fact]
	public void TextBoxWrapsByCharacterOrWordOrNotAtAll()
	{
		Start("MAIN", () => Layout(FRONT_ID, v => Gimmick<Gimmick_Tap_Text>(v, 30, 0f, 0f).text = "-"));
		Host.Tap("Gimmick_030");
		TextBox tBox = Find<TextBox>("Text");
		TextMesh tText = tBox.GetComponent<TextMesh>();

		tBox.draw("aaaaaaaaaa bbbbbbbbbb", LINE_CHANGE_TYPE.WORD);
		Assert.Equal("aaaaaaaaaa\nbbbbbbbbbb\n", tText.text);
		tBox.draw("aaaaaaaaaa bbbbbbbbbb", LINE_CHANGE_TYPE.ONE_CHAR);
		Assert.Equal("aaaaaaaaaa bbbbbbbb\nbb\n", tText.text);
		tBox.draw("aaaaaaaaaa bbbbbbbbbb", LINE_CHANGE_TYPE.NONE);
		Assert.Equal("aaaaaaaaaa bbbbbbbbbb", tText.text);
		tBox.draw(new string('あ', 19) + "。い", LINE_CHANGE_TYPE.ONE_CHAR);
		Assert.Equal(new string('あ', 19) + "。\nい\n", tText.text);
	}
}
