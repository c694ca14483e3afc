using UnityEngine;

public class Gimmick_PadLockWithDisc : GimmickController_Base {

    /// <summary>
    /// The correct numbers.
    /// 正解の数字を並び替えたもの。
    /// 右から順番に指定する。
    /// </summary>
    public int[] correctNumbers;

    /// <summary>
    /// The inputed numbers.
    /// 操作できるボタン。数字を指定。
    /// </summary>
    public InputDisc[] inputedNumbers;
    
    /// <summary>
    /// Locks the check.
    /// 終了をチェック処理。
    /// InputButtonが押された時に呼ばれる
    /// </summary>
    public void lockCheck ()
    {
        Debug.Log("lockCheck");
        if (checkAnswer () && !SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id).isFinish())
        {
            Debug.Log("checkAnswer");
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SEList.se_jingle);
            SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id).setFinish(true);
        }
    }
    
    /// <summary>
    /// チェック処理
    /// </summary>
    /// <returns></returns>
    private bool checkAnswer()
    {
        for (int aIndex = 0; aIndex < correctNumbers.Length; aIndex++)
        {
            if(correctNumbers[aIndex] != inputedNumbers[aIndex].getNumber() )
            {
                return false;
            }
        }
        return true;
    }
}
