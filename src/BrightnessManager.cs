/*
 * Combines the light flag with whether the curtain gimmick has finished into one of four states,
 * and refreshes every registered ViewBrightness on request. Registering the same ViewBrightness
 * twice adds it only once.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 部屋の明るさ管理。電気とカーテン(カーテンのギミックが終わっていたらカーテンあり)から状態を決める。
/// </summary>
public class BrightnessManager : SingletonMonoBehaviour<BrightnessManager>
{
	public int curtainGimmickID;			//!< カーテンのギミックID.

	private List<ViewBrightness> mViewBrightnesses = new List<ViewBrightness>();
	private bool mIsLight;

	public void addRegister(ViewBrightness iViewBrightness)
	{
		if (!mViewBrightnesses.Contains(iViewBrightness))
		{
			mViewBrightnesses.Add(iViewBrightness);
		}
	}

	public void removeRegister(ViewBrightness iViewBrightness)
	{
		mViewBrightnesses.Remove(iViewBrightness);
	}

	public void setLight(bool iIsLight)
	{
		mIsLight = iIsLight;
	}

	public bool isLight()
	{
		return mIsLight;
	}

	public BrightnessState getState()
	{
		Gimmick tCurtain = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(curtainGimmickID);
		// A missing curtain gimmick counts as no curtain, so the state falls back to a CURTAIN_OFF
		// value.
		bool tIsCurtain = tCurtain != null && tCurtain.isFinish();
		if (mIsLight)
		{
			return tIsCurtain ? BrightnessState.LIGHT_ON_CURTAIN_ON : BrightnessState.LIGHT_ON_CURTAIN_OFF;
		}
		return tIsCurtain ? BrightnessState.LIGHT_OFF_CURTAIN_ON : BrightnessState.LIGHT_OFF_CURTAIN_OFF;
	}

	/// <summary>
	/// 登録されている全てのViewBrightnessを更新する。
	/// </summary>
	public void updateState()
	{
		// Iterating a copy lets a ViewBrightness register or unregister during its update without
		// breaking the loop.
		foreach (ViewBrightness tViewBrightness in mViewBrightnesses.ToArray())
		{
			tViewBrightness.updateStatus();
		}
	}
}
