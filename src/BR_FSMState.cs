/// <summary>
/// 状態遷移の一状態。
/// </summary>
[System.Serializable]
public class BR_FSMState<T_STATE, T_OWNER>
{
	/// <summary>
	/// Set by BR_FSM.AddState and left at default until the state is registered, so GetThis is only
	/// useful after that.
	/// </summary>
	private T_OWNER mOwner;

	internal void setOwner(T_OWNER iOwner)
	{
		mOwner = iOwner;
	}

	/// <summary>
	/// 所有者を返す。
	/// </summary>
	protected T_OWNER GetThis()
	{
		return mOwner;
	}

	public virtual void Enter()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Exit()
	{
	}
}
