using UnityEngine;
using Xunit;
using static Parts;

/// <summary>Decor that moves, fades, swaps and vibrates over game time, hosted in a view as a level would.</summary>
public class DecorTests : GameTest
{
	private const string FRONT_ID = "MiddleLamella1_front";

	[Fact]
	public void J27_DecorRisesFadesSwapsAndWobblesOverGameTime()
	{
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			OpeningText tText = Obj("OpeningText", v, 0f, -100f).AddComponent<OpeningText>();
			tText.mTextMesh = tText.gameObject.AddComponent<TextMesh>();
			tText.mTextMesh.text = "Once upon a time";
			TitleAnimation tTitle = Obj("TitleAnimation", v).AddComponent<TitleAnimation>();
			tTitle.startAnime = Art("StartAnime", tTitle.transform);
			tTitle.loopAnime = Art("LoopAnime", tTitle.transform);
			tTitle.loopAnime.SetActive(false);
			ParticleController tParticles = Obj("Particles", v, 100f, 100f).AddComponent<ParticleController>();
			tParticles.mStartParticleFog = new[] { Art("Fog1", v), Art("Fog2", v) };
		}));
		Host.Wait(2.5f);
		TextMesh tMesh = Find<TextMesh>("OpeningText");
		Assert.InRange(tMesh.color.a, 0.4f, 0.6f);
		Assert.InRange(tMesh.transform.position.y, -52f, -48f);
		Transform tParticle = Find<Transform>("Particles");
		Assert.InRange(tParticle.position.x, 99.5f, 100.5f);
		Assert.InRange(tParticle.position.y, 99f, 101f);
		float tX = tParticle.position.x;
		Host.Wait(0.3f);
		Assert.NotEqual(tX, tParticle.position.x);

		Host.Wait(5.9f);
		Assert.True(Shows("StartAnime") && !Shows("LoopAnime"));
		Host.Wait(0.3f);
		Assert.True(!Shows("StartAnime") && Shows("LoopAnime"));
		Assert.True(Shows("Fog1"));
		Host.Wait(0.7f);
		Assert.False(Shows("Fog1") || Shows("Fog2"));
		Host.Wait(13f);
		Assert.Equal(0f, tMesh.color.a);
	}

	[Fact]
	public void TheCannonEffectPlaysItsSoundThenVibrates()
	{
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			Gimmick_UseItem_taihou tCannon = Gimmick<Gimmick_UseItem_taihou>(v, 51, 0f, 0f);
			tCannon.useItemID = 10;
			tCannon.taihou = Obj("taihou", v);
			tCannon.taihou.AddComponent<TaihouEffect>();
			tCannon.taihou.SetActive(false);
			tCannon.fuse = Art("fuse", v);
			tCannon.parentObj = v.gameObject;
			tCannon.tapObj = Art("tapObj", v);
		}));
		Menu_ItemSlot.getInstamce().addItem("Lamp_refuel");
		Host.Click(55f, 60f);
		Host.Tap("Gimmick_051");
		Host.Wait(0.1f);
		Assert.Equal(1, Logged("PlaySE Sounds/SE_33"));
		Assert.Equal(0, Logged("Handheld.Vibrate"));
		Host.Wait(0.5f);
		Assert.Equal(1, Logged("Handheld.Vibrate"));
	}

	[Fact]
	public void TheWhiteFadesPlayAndEnd()
	{
		Host.Start("MAIN");
		Host.Wait(1f);
		TransitionManager tTransition = TransitionManager.GetInstance();
		tTransition.whiteFadeIN();
		Assert.True(tTransition.isState(TransitionState.IN));
		Host.Wait(0.5f);
		Assert.True(tTransition.isTransitioning());
		Host.Wait(0.6f);
		Assert.True(tTransition.isState(TransitionState.IDLE));
		tTransition.whiteFadeOut();
		Host.Wait(1.1f);
		Assert.True(tTransition.isState(TransitionState.IDLE));
		tTransition.whiteIn();
		Assert.Equal(1f, Find<SpriteRenderer>("WhiteBlind(Clone)").color.a);
		tTransition.whiteOut();
		Assert.Equal(0f, Find<SpriteRenderer>("WhiteBlind(Clone)").color.a);
	}
}
