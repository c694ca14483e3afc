/*
 * An open-close object that reacts to the selected key item. When the selected item matches
 * checkItemID, the gimmick is marked finished and the state flips, either at once or behind a
 * black fade whose fade-out and flip come one second later. When it does not match, tappedComment
 * is shown if it is set and unUsedSE plays.
 */
using UnityEngine;

public class Gimmick_OpenClose_UseItem : Gimmick_OpenClose_CheckItem
{
    public SEList useSE;

    public SEList unUsedSE;

    public string tappedComment;
    public string tappedCommentEnglish;

    public bool isBlackFade;

    public override void Tapped(TapBehaviour iTapBehaviour)
    {
        base.Tapped(iTapBehaviour);

        // The manager is fetched on the first tap if it has not been set yet.
        if(!mGimmickManager)
        {
            mGimmickManager = SingletonMonoBehaviour<GimmickManager>.GetInstance();
        }

        if (mGimmickManager.isSelectedKeyItem(checkItemID, true))
        {
            Gimmick aGimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(getID());

            aGimmick.setFinish(true);

            if(isBlackFade)
            {
                SingletonMonoBehaviour<TransitionManager>.GetInstance().blackFadeIN();
                playOpenSE();
                playSE(useSE);

                Invoke("fadeout",1f);
            }
            else
            {
                updateStatus();
                playOpenSE();
                playSE(useSE);
            }
        }
        else
        {
            if (tappedComment != string.Empty)
            {
                Debug.Log("tappedComment"+tappedComment);
                SingletonMonoBehaviour<UIWindowManager>.GetInstance().openTextWindow(this.gameObject, tappedComment);
            }
            playSE(unUsedSE);
        }
    }

    private void fadeout()
    {
            SingletonMonoBehaviour<TransitionManager>.GetInstance().blackFadeOut();
            updateStatus();
    }
    /// <summary>
    /// ステータス更新
    /// </summary>
    protected override void updateStatus()
    {
        
        // Unlike the base class, this updateStatus does not read whether the item was used; each
        // call flips the state, so a closed object opens on a successful tap.
        if (getState() == State.CLOSE)
        {
            open();
        }
        else
        {
            close();
        }
    }

    protected override void Awake()
	{
		// base.Awake ends with the virtual updateStatus, which here toggles the state to open. The
		// close and finish check that follow then set the real starting state from whether the
		// gimmick is finished.
		base.Awake();
		close();

        Gimmick aGimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(getID());
        if (aGimmick.isFinish())
        {
            open();
        }
        else
        {
            close();
        }
	}
}
