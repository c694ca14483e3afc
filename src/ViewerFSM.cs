using System;
using UnityEngine;

/// <summary>
/// ビュワーの状態遷移。
/// </summary>
[System.Serializable]
public class Viewer_Core
	: BR_FSMState<ViewerState, Viewer>
{
	/// <summary>
	/// Gets the this.
	/// </summary>
	/// <returns>The this.</returns>
	protected Viewer GetThis()
	{
		return base.GetThis();
	}
};


/// <summary>
/// Viewer_OPEN.
/// </summary>
[System.Serializable]
public class Viewer_OPEN
	: Viewer_Core
{
};

/// <summary>
/// Viewer_CLOSE.
/// </summary>
[System.Serializable]
public class Viewer_CLOSE
	: Viewer_Core
{
	#region implemented abstract members of BR_FSMState

	/// <summary>
	/// Enter this instance.
	/// </summary>
	public override void Enter()
	{
		// パラメータを初期化しておきます。
		GetThis().resetParameters();
	}

	#endregion
};


/// <summary>
/// Viewer_TRANSITION.
/// </summary>
[System.Serializable]
public class Viewer_TRANSITION
	: Viewer_Core
{
	private TransitionManager mTransitionManager;
	private Viewer mThis;

	#region implemented abstract members of BR_FSMState

	/// <summary>
	/// Enter this instance.
	/// </summary>
	public override void Enter()
	{
		// ビュワーを取得しておきます。
		mThis = GetThis();
		mTransitionManager = SingletonMonoBehaviour<TransitionManager>.GetInstance();
	}

	#endregion

	#region implemented abstract members of BR_FSMState

	/// <summary>
	/// Update this instance.
	/// </summary>
	public override void Update()
	{
		// ブラックフェード終わっていたら。
		if (!mTransitionManager.isTransitioning())
		{
			// ビューを作成する。
			mThis.createChangeViewController();
			mTransitionManager.blackFadeOut();

			// 遷移が終わった、合図です。
			mThis.transitionEnd();
		}
	}

	#endregion
};

/// <summary>
/// Viewer_OPENING.
/// </summary>
[System.Serializable]
public class Viewer_OPENING
	: Viewer_Core
{
	private TransitionManager mTransitionManager;
	private Viewer mThis;

	#region implemented abstract members of BR_FSMState

	/// <summary>
	/// Enter this instance.
	/// </summary>
	public override void Enter()
	{
		// ビュワーを取得しておきます。
		mThis = GetThis();
		mTransitionManager = SingletonMonoBehaviour<TransitionManager>.GetInstance();
	}

	#endregion

	#region implemented abstract members of BR_FSMState

	/// <summary>
	/// Update this instance.
	/// </summary>
	public override void Update()
	{
		// ブラックフェード終わっていたら。
		if(!mTransitionManager.isTransitioning())
		{
			// ビューを作成する。
			mThis.createChangeViewController();
			mTransitionManager.blackFadeOut();
						
			// 遷移が終わった、合図です。
			mThis.transitionEnd();
		}
	}

	#endregion
};

/// <summary>
/// Viewer_CLOSING.
/// </summary>
[System.Serializable]
public class Viewer_CLOSING
	: Viewer_Core
{
	private TransitionManager mTransitionManager;
	private Viewer mThis;

	#region implemented abstract members of BR_FSMState

	/// <summary>
	/// Enter this instance.
	/// </summary>
	public override void Enter()
	{
		// ビュワーを取得しておきます。
		mThis = GetThis();
		mTransitionManager = SingletonMonoBehaviour<TransitionManager>.GetInstance();
	}

	#endregion

	#region implemented abstract members of BR_FSMState

	/// <summary>
	/// Update this instance.
	/// </summary>
	public override void Update()
	{
		// ブラックフェード終わっていたら。
		if(!mTransitionManager.isTransitioning())
		{
			// ブラックフェード終了。
			mTransitionManager.blackFadeOut();
			
			// 遷移が終わった、合図です。
			mThis.transitionEnd();
		}
	}

	#endregion

	#region implemented abstract members of BR_FSMState

	/// <summary>
	/// Exit this instance.
	/// </summary>
	public override void Exit()
	{
	}
	#endregion
};
