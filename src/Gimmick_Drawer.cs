using UnityEngine;

/// <summary>
/// ギミック：引き出し
/// </summary>
public class Gimmick_Drawer : GimmickController_Base
{
	private enum State
	{
		OPEN,
		CLOSE,
	}
	
	/// <summary>
	/// オープン状態のGameObject
	/// </summary>
	public GameObject openObject;

	/// <summary>
	/// クローズ状態のGameObject
	/// </summary>
	public GameObject closeObject;

	private State mState;
	
	/// <summary>
	/// タップ処理.
	/// </summary>
	public override void Tapped (TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);
		if(mState == State.CLOSE)
		{
			open();
		}
		else if(mState == State.OPEN)
		{
			close ();
		}
	}
	
	/// <summary>
	/// openObjectを表示状態に。
	/// 状態がオープンになる。
	/// </summary>
	public void open()
	{
		mState = State.OPEN;
		openObject.SetActive(true);
		closeObject.SetActive(false);
	}

	/// <summary>
	/// closeObjectを表示状態に。
	/// 状態がクローズになる。
	/// </summary>
	public void close()
	{
		mState = State.CLOSE;
		
		openObject.SetActive(false);
		closeObject.SetActive(true);
	}
	
	
	/// <summary>
	/// ゲーム開始時処理.									
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		mState = State.CLOSE;
		close ();
	}

}
