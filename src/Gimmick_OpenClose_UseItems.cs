/*
 * An open-close object that accepts either of two key items. A match on checkItemID or
 * checkItemID2 marks its gimmick finished, opens it through updateStatus, and plays the open and
 * use sounds. A miss shows tappedComment if it is set and plays unUsedSE. Here updateStatus ties
 * the state to whether this gimmick is finished, and that also sets the starting state during the
 * inherited Awake.
 */
using UnityEngine;

public class Gimmick_OpenClose_UseItems : Gimmick_OpenClose_CheckItem
{
    public SEList useSE;

    public SEList unUsedSE;

    public string tappedComment;
    public string tappedCommentEnglish;

    public int checkItemID2;
    
    public override void Tapped(TapBehaviour iTapBehaviour)
    {
        base.Tapped(iTapBehaviour);
        
        if(!mGimmickManager)
        {
            mGimmickManager = SingletonMonoBehaviour<GimmickManager>.GetInstance();
        }
        
        // The second item is checked only when the first check fails, because || short-circuits.
        if (mGimmickManager.isSelectedKeyItem(checkItemID, true) || mGimmickManager.isSelectedKeyItem(checkItemID2, true))
        {
            Gimmick aGimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(getID());

            aGimmick.setFinish(true);
            updateStatus();
            playOpenSE();
            playSE(useSE);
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
    /// <summary>
    /// ステータス更新
    /// </summary>
    protected override void updateStatus()
    {
        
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
