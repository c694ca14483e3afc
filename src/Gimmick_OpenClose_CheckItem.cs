using UnityEngine;

public class Gimmick_OpenClose_CheckItem : Gimmick_OpenClose
{

    /// <summary>
    /// The check gimmick I.
    /// </summary>
    public int checkItemID;

    /// <summary>
    /// 開始時処理
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        updateStatus();
    }
    
    /// <summary>
    /// ステータス更新
    /// </summary>
    protected virtual void updateStatus()
    {
        Item aItem = SingletonMonoBehaviour<Items>.GetInstance().GetItem(checkItemID);
        if (aItem.isUsed())
        {
            open();
        }
        else
        {
            close();
        }
    }

}
