using UnityEngine;

/// <summary>
/// 開閉ギミック
/// </summary>
public class Gimmick_OpenClose : GimmickController_Base
{
	/// <summary>
	/// 状態
	/// </summary>
	protected enum State
	{
		OPEN,
		CLOSE,
	}
	
	/// <summary>
	/// The open object.
	/// </summary>
	public GameObject openObject;
	
	/// <summary>
	/// The close object.
	/// </summary>
	public GameObject closeObject;
	
	/// <summary>
	/// 現在の状態
	/// </summary>
	private State mState;

    public SEList openSE;

    public SEList closeSE;
	
	/// <summary>
	/// 現在の状態を返す
	/// </summary>
	protected State getState()
	{
		return mState;
	}
	
	/// <summary>
	/// オープン状態かを返す.
	/// </summary>
	public bool isOpen()
	{
		if(getState()== State.OPEN)
		{
			return true;
		}
		return false;
	}
	
	
	/// <summary>
	/// 開始時処理.					
	/// </summary>
	protected override void Awake()
	{
		base.Awake ();
		mState = State.CLOSE;
		close ();
	}

    protected void playOpenSE ()
    {
        playSE(openSE);
    }

    protected void playCloseSE()
    {
        playSE(closeSE);
    }

    /// <summary>
    /// オープンさせる。
    /// </summary>
    public void otherOpen()
    {
        open();
    }

    /// <summary>
    /// クローズさせる。
    /// </summary>
    public void otherClose ()
    {
        close();
    }


    /// <summary>
    /// オープンオブジェクトを表示状態に。
    /// 状態がオープンになる。
    /// </summary>
    [ ContextMenu( "OPEN" )]
    protected void open()
	{
        open(false);
	}

    /// <summary>
    /// オープンオブジェクトを表示状態に。
    /// 状態がオープンになる。
    /// </summary>
    protected void open(bool iPlaySE)
    {
        if (iPlaySE)
        {
            playOpenSE();
        }

        mState = State.OPEN;
        if (openObject != null)
        {
            openObject.SetActive(true);
        }
        if (closeObject != null)
        {
            closeObject.SetActive(false);
        }
    }

	/// <summary>
	/// 開放オブジェクトを非表示状態に。
	/// 状態がクローズになる。
	/// </summary>
	 [ ContextMenu( "CLOSE" )]
    protected void close()
	{
		close (false);
	}


    /// <summary>
    /// クローズオブジェクトを非表示状態に。
    /// 状態がクローズになる。
    /// </summary>
    protected void close(bool iPlaySE)
    {
        if (iPlaySE)
        {
            playCloseSE();
        }

        mState = State.CLOSE;
        if (openObject != null)
        {
            openObject.SetActive(false);
        }
        if (closeObject != null)
        {
            closeObject.SetActive(true);
        }
    }

}
