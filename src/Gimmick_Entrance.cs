/*
 * Marks its gimmick finished once every panel switch in panelSwitchs is on. onInputPanel does
 * nothing until all switches are on, and it also does nothing if the gimmick is already finished,
 * so it never sets the flag a second time.
 */
using UnityEngine;

public class Gimmick_Entrance : GimmickController_Base {
	public PanelSwitch[] panelSwitchs;
		
		
	/// <summary>
	/// Raises the button action handler event.
	/// </summary>
	/// <param name="iTapBehaviour">I tap behaviour.</param>
	public override void OnButtonActionHandler (TapBehaviour iTapBehaviour)
	{
		base.OnButtonActionHandler (iTapBehaviour);
	}
	
	/// <summary>
	/// Raises the input panel event.
	/// </summary>
	public void onInputPanel()
	{
		if(!isAnswer())
		{
			return;
		}
		if(SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id).isFinish())
		{
			return;	
		}
		
		Debug.Log("isAnsewer");
		SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id).setFinish(true);
	}

	/// <summary>
	/// An empty panelSwitchs array counts as all switched on.
	/// </summary>
	private bool isAnswer()
	{
		foreach (PanelSwitch aPanel in panelSwitchs)
		{
			if(!aPanel.isSwitch())
			{
				return false;
			}
		}
		return true;
	}


	public bool isGimmickFinish ()
	{
		return SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id).isFinish();
	}

    protected override void Awake()
    {
        base.Awake();
    }
}
