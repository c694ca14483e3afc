/*
 * Starts the opening, title and main scenes, waits set spans of game time, and checks where decor
 * stands at each point. It checks the opening text's fade and rise, the title particles' drift,
 * the title picture swap and the fog, the cannon's sound and then its vibration, and the
 * transition manager's white fades. Each expectation is tied to the time elapsed since the scene
 * start or since the last action.
 */
using UnityEngine;
using Xunit;

/// <summary>Decor that moves, fades, swaps and vibrates over game time, hosted in a view as a level would.</summary>
public class DecorTests : GameTest
{
	[Fact]
	public void J27_OpeningTextRisesAndFadesAndTheTitleDecorSwapsAndWobbles()
	{
		Host.Start("OPENING");
		TextMesh tMesh = Find<TextMesh>("OpeningText");
		float tY = tMesh.transform.position.y;
		// At 2.5 s the text is about half faded and about 50 units higher, so both are checked as
		// ranges rather than exact values.
		Host.Wait(2.5f);
		Assert.InRange(tMesh.color.a, 0.4f, 0.6f);
		Assert.InRange(tMesh.transform.position.y - tY, 48f, 52f);
		// This wait brings the total to 21.1 s, by which time the alpha must be exactly zero.
		Host.Wait(18.6f);
		Assert.Equal(0f, tMesh.color.a);

		Host.Start("TITLE");
		Host.Wait(0.5f);
		Transform tParticles = Find<Transform>("ParticleController");
		float tX = tParticles.position.x;
		Assert.InRange(tX, -0.5f, 0.5f);
		Host.Wait(0.3f);
		// Only a change is asserted here, not its direction.
		Assert.NotEqual(tX, tParticles.position.x);
		Host.Wait(7.9f);
		Assert.True(Shows("title_start") && !Shows("title_loop"));
		// The title picture is still the start picture at 8.7 s into the title and has become the
		// loop picture by 9.0 s, with the first fog showing; 0.7 s later both fogs are gone.
		Host.Wait(0.3f);
		Assert.True(!Shows("title_start") && Shows("title_loop"));
		Assert.True(Shows("StartFog1"));
		Host.Wait(0.7f);
		Assert.False(Shows("StartFog1") || Shows("StartFog2"));
	}

	[Fact]
	public void TheCannonEffectPlaysItsSoundThenVibrates()
	{
		NewGame();
		Host.Tap("DebugOpen");
		Enter("DebugJump");
		Give("Lamp_refuel");
		Select("Lamp_refuel");
		// Clearing the log makes the counts below cover only what the cannon tap causes.
		Engine.Log.Clear();
		Host.Tap("Cannon");
		Host.Wait(0.1f);
		Assert.Equal(1, Logged("PlaySE Sounds/SE_33"));
		Assert.Equal(0, Logged("Handheld.Vibrate"));
		// The vibration comes between 0.1 s and 0.6 s after the tap, after the sound.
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
		// whiteFadeIN enters IN at once, is still transitioning 0.5 s later, and is back to IDLE
		// by 1.1 s.
		Assert.True(tTransition.isState(TransitionState.IN));
		Host.Wait(0.5f);
		Assert.True(tTransition.isTransitioning());
		Host.Wait(0.6f);
		Assert.True(tTransition.isState(TransitionState.IDLE));
		tTransition.whiteFadeOut();
		Host.Wait(1.1f);
		Assert.True(tTransition.isState(TransitionState.IDLE));
		// whiteIn and whiteOut set the blind's alpha at once, with no frames run in between.
		tTransition.whiteIn();
		Assert.Equal(1f, Find<SpriteRenderer>("WhiteBlind(Clone)").color.a);
		tTransition.whiteOut();
		Assert.Equal(0f, Find<SpriteRenderer>("WhiteBlind(Clone)").color.a);
	}
}
