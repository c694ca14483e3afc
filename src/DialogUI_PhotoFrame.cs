/*
 * Shows the left and right photo objects only while the items "PhotoParts_Left" and
 * "PhotoParts_Right" report as used. Awake caches the Items singleton before the first
 * updateStatus. Because updateStatus is public, it can be called again to refresh both sides after
 * item state changes.
 */
using UnityEngine;

public class DialogUI_PhotoFrame: MenuButtonGroup
{
	public GameObject leftPhoto;
	public GameObject rightPhoto;
	
	private const string PHOTO_PARTS_ID_LEFT = "PhotoParts_Left";
	private const string PHOTO_PARTS_ID_RIGHT = "PhotoParts_Right";
	
	private Items mItems;
	
	public void updateStatus()
	{
		updateLeftPhotoParts();
		updateRightPhotoParts();
	}

	private void updateLeftPhotoParts()
	{
		Item item = mItems.GetItem(PHOTO_PARTS_ID_LEFT);
		
		if(item.isUsed())
		{
			leftPhoto.SetActive(true);
		}
		else
		{
			leftPhoto.SetActive(false);
		}
	}
	private void updateRightPhotoParts()
	{
		Item item = mItems.GetItem(PHOTO_PARTS_ID_RIGHT);
		
		if(item.isUsed())
		{
			rightPhoto.SetActive(true);
		}
		else
		{
			rightPhoto.SetActive(false);
		}
	}

	protected override void Awake()
	{
		base.Awake ();

		mItems = SingletonMonoBehaviour<Items>.GetInstance();
		
		updateStatus ();
	}


}
