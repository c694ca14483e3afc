/*
 * Serializable record of one gimmick's ID, names and comment, plus a runtime finish flag.
 * setFinish stores the flag and then has GimmickManager notify every registered controller, even
 * when the value does not change.
 */
using System;

[Serializable]
public class Gimmick: IIdentifiable<int>
{
	public int		ID;							//!< ギミックの管理ID.
	public string	Name;						//!< ギミック名.
	public string	ViewName;					//!< ギミック配置画面名.
	public string	Comment;					//!< ギミック補足コメント.
	
	private bool mFinish;						//!< ギミックが終了しているかどうか.
	
	public int getID()
	{
		return this.ID;
	}
	
	public string getName ()
	{
		return this.Name;
	}

	public string getComment ()
	{
		return this.Comment;
	}

	public bool isFinish ()
	{
		return this.mFinish;
	}

	public void setFinish (bool iIs) 
	{
		this.mFinish = iIs;
		
		SingletonMonoBehaviour<GimmickManager>.GetInstance().updateActiveGimmickControllers(this);
	}
}
