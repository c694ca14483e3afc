/*
 * Holds states by id and switches between them. Call Init before AddState, since each state
 * receives the owner when it is registered. ChangeState exits the current state before entering
 * the new one. An unregistered id throws KeyNotFoundException, and adding the same id twice
 * throws. Before the first change, Update does nothing and GetID returns the default value.
 */
using System.Collections.Generic;

/// <summary>
/// 状態遷移管理。IDごとに状態を持ち、切り替え時に前の状態のExit、次の状態のEnterを呼ぶ。
/// </summary>
[System.Serializable]
public class BR_FSM<T_STATE, T_OWNER>
{
	private T_OWNER mOwner;
	private Dictionary<T_STATE, BR_FSMState<T_STATE, T_OWNER>> mStates = new Dictionary<T_STATE, BR_FSMState<T_STATE, T_OWNER>>();
	private BR_FSMState<T_STATE, T_OWNER> mCurrentState;
	private T_STATE mCurrentID;

	/// <summary>
	/// 所有者を設定する。
	/// </summary>
	public BR_FSM<T_STATE, T_OWNER> Init(T_OWNER iOwner)
	{
		mOwner = iOwner;
		return this;
	}

	/// <summary>
	/// 状態を登録する。
	/// </summary>
	public void AddState(T_STATE iID, BR_FSMState<T_STATE, T_OWNER> iState)
	{
		iState.setOwner(mOwner);
		mStates.Add(iID, iState);
	}

	/// <summary>
	/// 状態を切り替える。
	/// </summary>
	public void ChangeState(T_STATE iID)
	{
		if (mCurrentState != null)
		{
			mCurrentState.Exit();
		}
		mCurrentID = iID;
		mCurrentState = mStates[iID];
		mCurrentState.Enter();
	}

	/// <summary>
	/// 現在の状態のIDを返す。
	/// </summary>
	public T_STATE GetID()
	{
		return mCurrentID;
	}

	/// <summary>
	/// 現在の状態を更新する。
	/// </summary>
	public void Update()
	{
		if (mCurrentState != null)
		{
			mCurrentState.Update();
		}
	}
}
