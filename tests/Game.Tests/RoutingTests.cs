using UnityEngine;
using Xunit;

/// <summary>The pieces the scripts stand on: tap routing, the item bar scroller, the id dictionaries.</summary>
public class RoutingTests : GameTest
{
	[Fact]
	public void ATapReachesTheGimmickButtonGroupOnlyWhenReleasedOnThePressedObject()
	{
		Start("MAIN", () => Layout("MiddleLamella1_front", v =>
		{
			Gimmick<GImmick_TapFinish>(v, 11, -45f, 0f);
			Gimmick<GImmick_TapFinish>(v, 12, 45f, 0f);
		}));
		Engine.Mouse(275f, 480f, true);
		Engine.Frame();
		Engine.Mouse(365f, 480f, false);
		Engine.Frame();
		Assert.False(Gimmicks.GetInstance().GetGimmick(11).isFinish());
		Assert.False(Gimmicks.GetInstance().GetGimmick(12).isFinish());

		Host.Tap("Gimmick_012");
		Assert.True(Gimmicks.GetInstance().GetGimmick(12).isFinish());
	}

	[Fact]
	public void GimmickControllersAreFoundByIdWhileTheirViewStands()
	{
		Start("MAIN", () => Layout("MiddleLamella1_front", v => Gimmick<GImmick_TapFinish>(v, 12, 0f, 0f)));
		GimmickManager tManager = GimmickManager.GetInstance();
		Assert.Equal(12, tManager.getGimmickController(12).getID());
		Assert.Null(tManager.getGimmickController(13));
		Assert.Null(Items.GetInstance().GetItem(0));
		Assert.Null(Gimmicks.GetInstance().GetGimmick(0));

		Host.Flick(500f, 500f, 200f, 500f);
		Host.Wait(1.5f);
		Assert.Null(tManager.getGimmickController(12));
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

		Host.Flick(400f, 60f, 200f, 60f);
		Host.Wait(0.5f);
		Assert.Equal(0f, Menu_ItemSlotScroller()._floatIndex);

		Host.Flick(600f, 60f, 100f, 60f);
		Host.Wait(0.5f);
		Assert.Equal(1f, Menu_ItemSlotScroller()._floatIndex);
		Assert.True(tLeft.enabled && tRight.enabled);
		Assert.Equal(-215f, Menu_ItemSlot.getInstamce().getItemSlot(7).transform.position.x);
	}

	[Fact]
	public void ATapOnTheItemBarWhileItMovesIsIgnored()
	{
		Host.Start("MAIN");
		Menu_ItemSlot.getInstamce().addItem("denchi");
		Host.Flick(300f, 60f, 100f, 60f);
		Host.Click(55f, 60f);
		Assert.Null(Menu_ItemSlot.getInstamce().getSelectedItem());
		Host.Wait(0.5f);
		Host.Click(55f, 60f);
		Assert.Equal("denchi", Menu_ItemSlot.getInstamce().getSelectedItem().getStringID());
	}

	private static SpriteScroller2 Menu_ItemSlotScroller()
	{
		return Find<SpriteScroller2>("ItemSlotsRoot");
	}
}
