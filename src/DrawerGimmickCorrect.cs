using UnityEngine;

public class DrawerGimmickCorrect : MonoBehaviour
{	
	private DrawerGimmickManager mDrawerGimmickManager;
	
	public void udpateStatus()
	{	
		gameObject.SetActive(mDrawerGimmickManager.isFinish() );
		
		if(mDrawerGimmickManager.isFinish())
		{
			gameObject.SetActive(true);
		}
	}

	private void Awake()
	{
		mDrawerGimmickManager = SingletonMonoBehaviour<DrawerGimmickManager>.GetInstance();
		mDrawerGimmickManager.setBarredLockKey(this);
		
		udpateStatus();
	}
}
