/*
 * Shows this object only once DrawerGimmickManager reports its input sequence finished. It
 * registers itself in Awake so the manager can activate it later.
 */
using UnityEngine;

public class DrawerGimmickCorrect : MonoBehaviour
{	
	private DrawerGimmickManager mDrawerGimmickManager;
	
	public void updateStatus()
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
		
		updateStatus();
	}
}
