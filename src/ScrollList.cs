/*
 * Pages a row of screen-wide panels sideways. Awake lays the panels out one screen width apart;
 * Previous, Next and Scroll move listRoot by tweening, with pages counted from 1. mScrolling
 * blocks Previous and Next until the tween's scrollEnd callback fires, and each move refreshes
 * which arrows are visible and tappable.
 */
using UnityEngine;
using System.Collections;

public class ScrollList : MonoBehaviour {

	public Transform[] scrollList;
	public GameObject listRoot;
	public SpriteRenderer arrow_Prev;
	public SpriteRenderer arrow_Next;
	
	private float mScreenWidth;
	
	private int mCurrentPage;
	private bool mScrolling;

	private void Awake()
	{
		transform.position = Vector3.zero;
		mScrolling = false;
		
		// Pages are numbered from 1, so page n shows scrollList[n - 1].
		mCurrentPage = 1;
		
		mScreenWidth = Screen.width;
		
		for (int i = 0; i < scrollList.Length; i++) {
			// For a 1080-pixel-wide screen, panels sit at x = 0, 1080, 2160 and so on.
			scrollList[i].position = new Vector3(mScreenWidth * i, 0, 0);
		}
		
		arrowStatusUpdate();
	}

	public int GetCurrentPage()
	{
		return mCurrentPage;
	}
	
	public int GetMaxPage()
	{
		return scrollList.Length;
	}
	
	public bool IsLastPage()
	{
		return (mCurrentPage >=  scrollList.Length);
	}

	
	public void Previous()
	{
		// Both guards must pass before the page changes, so a press during a tween is dropped
		// without effect.
		if(mCurrentPage == 1) { return;}
		
		if (mScrolling) { return; }

		Hashtable argments = new Hashtable();
		// Moving the root right by one screen brings the previous panel into view.
		argments.Add("x", mScreenWidth);
		argments.Add("time", 0.5f);
		argments.Add("oncomplete", "scrollEnd");
		argments.Add("oncompletetarget", gameObject);
		
		iTween.MoveBy(listRoot, argments);
		
		mCurrentPage--;
		mScrolling = true;
		
		arrowStatusUpdate();
	}
	
	public void Next()
	{
		if(mCurrentPage >= scrollList.Length){ return; }
		
		if (mScrolling) { return; }

		Hashtable argments = new Hashtable();
		argments.Add("x", -mScreenWidth);
		argments.Add("time", 0.5f);
		argments.Add("oncomplete", "scrollEnd");
		argments.Add("oncompletetarget", gameObject);
		
		iTween.MoveBy(listRoot, argments);
		
		mCurrentPage++;
		mScrolling = true;
		
		arrowStatusUpdate();
	}
	
	public void Scroll(int iPage)
	{
		// Clamps out-of-range requests, so 0 becomes page 1 and 99 becomes the last page; unlike
		// Previous and Next it does not wait for a running tween.
		iPage = Mathf.Clamp(iPage, 1, GetMaxPage());

		Hashtable argments = new Hashtable();
		// An absolute target, so page 3 puts the root at x = -2 * width regardless of where it is
		// now.
		argments.Add("x", -mScreenWidth * (iPage-1));
		argments.Add("time", 0.5f);
		argments.Add("oncomplete", "scrollEnd");
		argments.Add("oncompletetarget", gameObject);
		
		iTween.MoveTo(listRoot, argments);
		
		mCurrentPage = iPage;
		mScrolling = true;
		
		arrowStatusUpdate();
	}

	void scrollEnd()
	{
		mScrolling = false;
	}
	
	private void arrowStatusUpdate()
	{
		// At the edges the arrow is hidden and its collider disabled, so it can neither be seen
		// nor tapped.
		if(mCurrentPage <= 1)
		{
			arrow_Prev.GetComponent<SpriteRenderer>().enabled = false;
			arrow_Prev.collider.enabled = false;
		}else{
			arrow_Prev.GetComponent<SpriteRenderer>().enabled = true;
			arrow_Prev.collider.enabled = true;
		}
		
		if(mCurrentPage >= scrollList.Length)
		{
			arrow_Next.GetComponent<SpriteRenderer>().enabled = false;
			arrow_Next.collider.enabled = false;
		}else{
			arrow_Next.GetComponent<SpriteRenderer>().enabled = true;
			arrow_Next.collider.enabled = true;
		}
	}
}
