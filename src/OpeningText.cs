/*
 * Scrolls a text mesh upward by speed units per second and fades its alpha. Start fades it in from
 * 0 to 1 over fadetime and schedules fadeOut for 15 seconds later, which fades it back to 0 over
 * fadetime. Both fades use iTween.ValueTo, which passes each interpolated value to
 * setViewControllerAlpha.
 */
using UnityEngine;
using System.Collections;

public class OpeningText : MonoBehaviour
{
	public TextMesh mTextMesh;
	
	public float fadetime = 5.0f;
	
	[HideInInspector]
	public float speed = 20.0f;
	
	// --
	
	void Start()
	{
		Hashtable ht = new Hashtable();
		ht.Add("from", 0.0F);
		ht.Add("to", 1.0F);
		ht.Add("time", fadetime);
		ht.Add("onupdate", "setViewControllerAlpha");
		
		iTween.ValueTo(gameObject, ht);
		
		Invoke("fadeOut",15);
	}
	
	void Update ()
	{
		transform.Translate( Vector3.up * Time.deltaTime * speed );
	}
	
	void fadeOut()
	{
		Hashtable ht = new Hashtable();
		ht.Add("from", 1.0F);
		ht.Add("to", 0.0F);
		ht.Add("time", fadetime);
		ht.Add("onupdate", "setViewControllerAlpha");
		
		iTween.ValueTo(gameObject, ht);
	}
	
	void setViewControllerAlpha(float iAlpha)
	{
		// Color is a struct, so it is copied, changed and assigned back, and only the alpha
		// channel changes.
		Color c = mTextMesh.color;
		c.a = iAlpha;
		mTextMesh.color = c;
	}
}
