using UnityEngine;

public class Gimmick_Hold3Entrance : Gimmick_OpenClose {
	/// <summary>
	/// The iron stick holes.
	/// </summary>
	public IronStickHole[] ironStickHoles;
	public string checkChangeViewName;

	public string text;
	public string textEnglish;

	/// <summary>
	/// Raises the tapped event.
	/// </summary>
	/// <param name="iTapBehaviour">I tap behaviour.</param>
	public override void Tapped (TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);
	
		if(iTapBehaviour.name == "ChangeViewRange")
		{
			if(isIronSticksCorrect())
			{
				changeView();
			}
			else
			{
				returnIronSticks();
			}
		}
	}
	
	/// <summary>
	/// Raises the input iron stick event.
	/// </summary>
	public void onInputIronStick ()
	{
		updateStatus();
	}
	
	/// <summary>
	/// ゲーム開始時処理
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		
		setupIronSticks();
		
		updateStatus();
	}
	
	/// <summary>
	/// Setups the iron sticks.
	/// 鉄棒をセットアップする
	/// </summary>
	private void setupIronSticks()
	{
		foreach (IronStickHole aIronStickHole in ironStickHoles)
		{
			aIronStickHole.setup();
		}	
	}
	
	/// <summary>
	/// Determines whether this instance is iron sticks setted.
	/// 全ての鉄棒が入れられているか判定。
	/// </summary>
	private bool isIronSticksSetted()
	{
		foreach (IronStickHole aIronStickHole in ironStickHoles)
		{
			if(!aIronStickHole.isSwitch())
			{
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Determines whether this instance is iron sticks correct.
	/// 鉄棒の位置が正解かを判定。
	/// </summary>
	private bool isIronSticksCorrect()
	{
		foreach (IronStickHole aIronStickHole in ironStickHoles)
		{
			if(!aIronStickHole.isCorrect())
			{
				return false;
			}
		}	
		return true;
	}

	/// <summary>
	/// Updates the status.
	/// </summary>
	private void updateStatus()
	{
		if(isIronSticksSetted())
		{
			open ();
		}
		else
		{
			close();
		}
	}
	
	/// <summary>
	/// Returns the iron sticks.
	/// </summary>
	private void returnIronSticks()
	{
		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SEList.SE_tetsubo_ga_ochiru);

		SingletonMonoBehaviour<UIWindowManager>.GetInstance().openTextWindow(this.gameObject, text);
	
		foreach (IronStickHole aIronStickHole in ironStickHoles)
		{
			aIronStickHole.returnIronStick();
		}
		
		updateStatus();
	}
	
	/// <summary>
	/// Changes the viewer.
	/// </summary>
	private void changeView()
	{
        SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SEList.SE_hashigo_ue_he);

        Debug.Log("blackFadeZoom");
        float aTime = 10.5f;
        iTween.EaseType aEaseType = iTween.EaseType.linear;
        iTween.ScaleTo(SingletonMonoBehaviour<ViewerManager>.GetInstance().getMainViewer().viewRoot.GetChild(0).gameObject,
             iTween.Hash("x", 3.0F,
                         "y", 3.0F,
                         "z", 1,
                         "time", aTime,
                         "easetype",aEaseType
                         )
             );
        iTween.MoveTo(SingletonMonoBehaviour<ViewerManager>.GetInstance().getMainViewer().viewRoot.GetChild(0).gameObject,
            iTween.Hash("x", 300.0F,
                        "y", -800.0F,
                        "z", 1,
                        "time", aTime,
                        "isLocal", true,
                        "easetype", aEaseType
                        )
            );
        
        Invoke("change", 1.5f);
        
        SingletonMonoBehaviour<ViewerManager>.GetInstance().changeViewZoom();
    }

    public void change ()
    {
        SingletonMonoBehaviour<ViewerManager>.GetInstance().changeView(checkChangeViewName, true, TransitionType.BLACK_FADE);
    }
}
