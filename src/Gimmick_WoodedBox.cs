/*
 * A wooden box that flips between closed and open on each tap by swapping two child objects built
 * from Resources prefabs. Each prefab is instantiated only the first time its state is shown;
 * after that it is only activated or hidden. Awake clears both references and shows the closed
 * box, so each load starts closed.
 */
using UnityEngine;

public class Gimmick_WoodedBox : GimmickController_Base
{
	private	const		string	OPEN_RESOURCE_PATH	= "Gimmicks/WoodBox_Open";
	private	const		string	CLOSE_RESOURCE_PATH	= "Gimmicks/WoodBox_Close";
	
	private	Transform			mWoodedBox_Open;
	private	Transform			mWoodedBox_Close;

	private	Gimmick_WoodedBox_State	mState;


	public	override		void	Tapped( TapBehaviour iTapBehaviour )
	{
		
		// Any state other than CLOSE toggles to CLOSE.
		if( mState == Gimmick_WoodedBox_State.CLOSE )
		{
			changeState( Gimmick_WoodedBox_State.OPEN );
			
		}
		else
		{
			changeState( Gimmick_WoodedBox_State.CLOSE );
		}
	}

	public	void	changeState( Gimmick_WoodedBox_State iState )
	{
		if( iState == Gimmick_WoodedBox_State.CLOSE )
		{
			// Unity's bool test is false for a destroyed object as well as for null, so a
			// destroyed child is rebuilt on the next change.
			if( mWoodedBox_Open )
			{
				mWoodedBox_Open.gameObject.SetActive( false );
			}

			if( !mWoodedBox_Close )
			{
				Transform	tResource = Resources.Load<Transform>( CLOSE_RESOURCE_PATH );
				mWoodedBox_Close = createWoodedBox( tResource );
			}

			mWoodedBox_Close.gameObject.SetActive( true );
		}
		else if( iState == Gimmick_WoodedBox_State.OPEN )
		{
			if( mWoodedBox_Close )
			{
				mWoodedBox_Close.gameObject.SetActive( false );
			}
			
			if( !mWoodedBox_Open )
			{
				Transform	tResource = Resources.Load<Transform>( OPEN_RESOURCE_PATH );
				mWoodedBox_Open = createWoodedBox( tResource );
				// The open prefab gets a fixed offset of (-33, -35, 0) after createWoodedBox
				// places it at the origin. The closed prefab stays at the origin.
				mWoodedBox_Open.localPosition = new Vector3(-33,-35,0);
			}
			
			mWoodedBox_Open.gameObject.SetActive( true );
		}
		
		// The state is stored after the visuals change, so the next Tapped reads the state just
		// shown.
		mState = iState;
	}
	
	
	public Transform	createWoodedBox( Transform iResource )
	{
		Transform	tResource = (Transform)Instantiate( iResource );
		// Parenting to this transform means the copy is destroyed together with the box.
		tResource.parent = transform;
		tResource.transform.localPosition = Vector3.zero;
		iResource = null;
		Resources.UnloadAsset( iResource );
		
		
		return	tResource;
	}
	
	
	
	protected	override	void	Awake()
	{
		base.Awake();
		mWoodedBox_Open = null;
		mWoodedBox_Close = null;
		changeState( Gimmick_WoodedBox_State.CLOSE );
	}
	
}
