/*
 * Checks the input plumbing the game's scripts rely on by driving the simulated engine and host
 * from the shared GameTest base. It covers a press released somewhere other than where it started,
 * controller, item and gimmick lookups by id, and the item bar's paging scroller with its side
 * arrows. Each test sets up its own game, feeds raw mouse frames, taps or flicks, and waits before
 * asserting.
 */
using UnityEngine;
using Xunit;

/// <summary>The pieces the scripts stand on: tap routing, the item bar scroller, the id dictionaries.</summary>
public class RoutingTests : GameTest
{
	[Fact]
	public void ATapReachesTheGimmickOnlyWhenReleasedOnThePressedObject()
	{
		NewGame();
		// The press and the release are 120 units apart, so this is not a tap: even after three
		// seconds the front view stays without the pillar close-up, and slot 1 stays empty.
		Engine.Mouse(80f, 580f, true);
		Engine.Frame();
		Engine.Mouse(80f, 700f, false);
		Engine.Frame();
		Host.Wait(3f);
		Assert.True(Shows(View("front")) && !Shows(View("front_pillar")));
		Assert.Null(InSlot(1));

		Host.Tap("DiamondStick");
		Assert.Equal("IronStick_diamond", InSlot(1));
	}

	[Fact]
	public void GimmickControllersAreFoundByIdWhileTheirViewStands()
	{
		NewGame();
		GimmickManager tManager = GimmickManager.GetInstance();
		// Id 6 is found while the starting view shows, and id 18 only after one turn. A controller
		// is found only while its own view stands, and id 0 gives null for controllers, items and
		// gimmicks alike.
		Assert.Equal(6, tManager.getGimmickController(6).getID());
		Assert.Null(tManager.getGimmickController(18));
		Assert.Null(Items.GetInstance().GetItem(0));
		Assert.Null(Gimmicks.GetInstance().GetGimmick(0));

		Turn(1);
		Assert.Null(tManager.getGimmickController(6));
		Assert.Equal(18, tManager.getGimmickController(18).getID());
	}

	[Fact]
	public void TheItemBarPagesBySwipeAndItsSideArrowsFollow()
	{
		Host.Start("MAIN");
		SpriteRenderer tLeft = Find<SpriteRenderer>("itemSlotSide_Left");
		SpriteRenderer tRight = Find<SpriteRenderer>("itemSlotSide_Right");
		Host.Wait(0.1f);
		Assert.False(tLeft.enabled);
		Assert.True(tRight.enabled);

		// A 200-unit swipe leaves the bar on page 0, while the 500-unit swipe below moves it to
		// page 1. That also turns on the left arrow and puts slot 7 at x = -215.
		Host.Flick(400f, 60f, 200f, 60f);
		Host.Wait(0.5f);
		Assert.Equal(0f, Menu_ItemSlotScroller()._floatIndex);

		Host.Flick(600f, 60f, 100f, 60f);
		Host.Wait(0.5f);
		Assert.Equal(1f, Menu_ItemSlotScroller()._floatIndex);
		Assert.True(tLeft.enabled && tRight.enabled);
		Assert.Equal(-215f, Menu_ItemSlot.getInstance().getItemSlot(7).transform.position.x);
	}

	[Fact]
	public void ATapOnTheItemBarWhileItMovesIsIgnored()
	{
		Host.Start("MAIN");
		Menu_ItemSlot.getInstance().addItem("denchi");
		Host.Flick(300f, 60f, 100f, 60f);
		// This click comes straight after the flick, while the bar is still scrolling, so it
		// selects nothing. Half a second later the same click selects the item added above.
		Host.Click(55f, 60f);
		Assert.Null(Menu_ItemSlot.getInstance().getSelectedItem());
		Host.Wait(0.5f);
		Host.Click(55f, 60f);
		Assert.Equal("denchi", Menu_ItemSlot.getInstance().getSelectedItem().getStringID());
	}

	private static SpriteScroller2 Menu_ItemSlotScroller()
	{
		return Find<SpriteScroller2>("ItemSlotsRoot");
	}
}
