/*
 * Drives a TV that reacts only while the selected inventory item has the string ID "TVController".
 * The first such tap switches the TV on, and each later tap steps the channel from 1 to 12 and
 * wraps back to 1. After each change, the screen and channel-number children are replaced with
 * prefabs loaded from Resources, and the input sound plays.
 */
using UnityEngine;

public class Gimmick_TVController : GimmickController_Base
{
	private		const		string		TV_CONTROLLER_ID				= "TVController";

	private		const		string		RESOURCE_SCREEN_PATH_FORMAT	= "Gimmicks/TVScreen/TVScreen_";

	private		const		string		RESOURCE_NUMBER_PATH_FORMAT	= "Gimmicks/TVScreen/Numbers/";

	/// <summary>
	/// These channels have their own screen prefab, e.g. channel 6 loads
	/// "Gimmicks/TVScreen/TVScreen_6". Every other channel falls to the SandStorm screen.
	/// </summary>
	private		const		int			CORRECT_NUMBER_RED			= 1;
	private		const		int			CORRECT_NUMBER_BLUE			= 6;
	private		const		int			CORRECT_NUMBER_YELLOW		= 7;

	public		int[]			channnelNumbers;
	public		Transform		screenLocator;
	public		Transform		channelLocator;
	
	public		Switch			tv_switch;
	
	public		SEList			inputedSE;
	

	private		int			mChannel;

	private	bool	getSwitch()
	{
		return tv_switch.isSwitch();
	}
	private	void	setSwitch( bool iIs )
	{
		tv_switch.setSwitch( iIs );
	}


	public	override	void	Tapped( TapBehaviour iTapBehaviour )
	{
		base.Tapped( iTapBehaviour );
		
		Item tItem = Menu_ItemSlot.getInstance().getSelectedItem();
		
		// A tap with no item selected, or with any other item, does nothing.
		if( (tItem == null) || (tItem.getStringID() != TV_CONTROLLER_ID) )
		{
			return;
		}


		// The first valid tap only turns the TV on and keeps channel 1, so TVScreen_1 is shown.
		// Channels change only on later taps.
		if( getSwitch() ) {
			incrementChannel();
		}
		else {
			setSwitch( true );
		}

		updateStatus();
		playSE( inputedSE );
	}

	private	void	updateStatus()
	{
		if( !getSwitch() ) {
			Destroy( screenLocator.GetChild(0).gameObject );
			return;
		}

		string	path = string.Empty;

		switch( mChannel ) {
		case CORRECT_NUMBER_RED:
		case CORRECT_NUMBER_BLUE:
		case CORRECT_NUMBER_YELLOW:
			{
				path = RESOURCE_SCREEN_PATH_FORMAT + mChannel;
			}
			break;

		default:
			{
				path = RESOURCE_SCREEN_PATH_FORMAT + "SandStorm";
			}
			break;
		}

		// Each locator keeps a single child: any old one is destroyed before the new prefab is
		// parented.
		if( screenLocator.childCount > 0 ) {
			Transform tChild = screenLocator.GetChild(0);
			GameObject.Destroy( tChild.gameObject );
		}

		Transform tObject = (Transform)Instantiate( Resources.Load<Transform>(path) );
		tObject.parent = screenLocator;
		tObject.localPosition = Vector3.zero;

		updateStatus_Number();
	}

	public	override	void	onOtherGimmickUpdate( Gimmick iFinishedGimmick )
	{
		base.onOtherGimmickUpdate( iFinishedGimmick );
	}

	protected		override	void	Awake()
	{
		base.Awake();
		setSwitch( false );
		// The channel lives only in this field and starts at 1 whenever this object wakes.
		mChannel = 1;
	}

	private	void	incrementChannel()
	{
		mChannel ++;
		// The range is 1 to 12, e.g. one tap past 12 shows channel 1.
		if( mChannel > 12 )
		{
			mChannel = 1;
		}
	}

	private	void	updateStatus_Number()
	{
		if( !getSwitch() ) {
			Destroy( channelLocator.GetChild(0).gameObject );
			return;
		}


		if( channelLocator.childCount > 0 ) {
			Transform tChild = channelLocator.GetChild(0);
			GameObject.Destroy( tChild.gameObject );
		}

		// The number prefab path uses the raw channel, e.g. channel 12 loads
		// "Gimmicks/TVScreen/Numbers/12".
		string path = RESOURCE_NUMBER_PATH_FORMAT + mChannel;

		Transform tObject = (Transform)Instantiate( Resources.Load<Transform>(path) );
		tObject.parent = channelLocator;
		tObject.localPosition = Vector3.zero;
	}
}
