/*
 * The blue-room counterpart of the key feather. When tapped, it fades its "key_feather" child,
 * hides "TapLange", sparkles and flies to Blue_room_manager's third wind icon, then marks its
 * gimmick finished. If the gimmick is already finished in Awake, the object is destroyed
 * immediately.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// ギミック : ブルールーム : 鍵羽.
/// </summary>
public class GImmick_TapKeyFeatherBlue : GimmickController_Base
{	
	
	private Blue_room_manager mBlue_room_manager;
	
	public SEList tapSE;
	private Gimmick mGimmick;
	
	public GameObject SparkleRising;
	
	public override void Tapped(TapBehaviour iTapBehaviour)
	{
		base.Tapped(iTapBehaviour);
		playSE(tapSE);
		transform.parent = null;
		
		iTween.FadeTo(transform.FindChild("key_feather").gameObject,iTween.Hash("alpha",0.0f,"time",0.5f));
		
		
		transform.FindChild ("TapLange").gameObject.SetActive (false);
		
		//! 鍵羽エフェクト表示.
		SparkleRising.SetActive(true);
		
		// Setting z to -900 after unparenting places the flying feather in front along the z axis
		// for its whole flight.
		transform.position = new Vector3 (transform.position.x, transform.position.y, -900);
		
		Hashtable args = new Hashtable();
		args.Add("position",SingletonMonoBehaviour<Blue_room_manager>.GetInstance().windIcons[2].transform.position);
		args.Add("time",3.0f);
		args.Add("delay",0.5f);
		iTween.MoveTo(this.gameObject,args);
		// The move starts 0.5 s after the tap and lasts 3 s. thisDelete fires at 2.2 s and waits
		// another 0.5 s, so the object is gone 2.7 s after the tap.
		float DestroyTime = 3.0f-0.8f;
		mBlue_room_manager.windAdd (DestroyTime);
		
		mGimmick.setFinish (true);
		Invoke ("thisDelete", DestroyTime);
	}
	
	private void thisDelete()
	{
		// Both delays use Invoke by method name, so thisDelete and thisDestroy must keep their
		// names.
		Invoke ("thisDestroy", 0.5f);
	}
	
	private void thisDestroy()
	{
		Destroy (this.gameObject);
	}
	
	protected override void Awake()
	{
		SparkleRising.SetActive(false);
		
		mGimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id);
		
		if(mGimmick.isFinish() )
		{
			Destroy (this.gameObject);
		}
		else
		{
			base.Awake ();
			mBlue_room_manager = SingletonMonoBehaviour<Blue_room_manager>.GetInstance();
		}
	}
}
