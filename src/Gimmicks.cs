/*
 * Holds the Gimmick records in List and indexes them by ID. Initialize builds the dictionary,
 * registers this object with SaveData under "GIMMICKS" and loads at once. Saving writes one
 * finished flag per gimmick under a key built from its ID. OnDestroy removes the registration.
 */
using UnityEngine;
using System.Collections.Generic;

public class Gimmicks : XMLSingleton< Gimmicks >, ISaveLoad
{
	private const string RESOURCE_PATH_FORMAT	= "Gimmicks/Gimmick_{0:000}";
	private	const	string RESOURCE_PATH_FORMAT_ICON	= "GimmickIcons/Gimmick_{0:000}";

	#region Save
	private const string		SAVE_KEY			= "GIMMICKS";
	private	const	string		PREFIX_FORMAT		= "{0:000}";
	private const string		KEY_FINISHED		= "finished";
	void	ISaveLoad.save( SaveData iSaveData )
	{
		foreach( Gimmick tGimmick in GetGimmicks() ) {
			// Each gimmick gets its own key, e.g. ID 7 gives "GIMMICKS_007", with the field name
			// "finished".
			iSaveData.set(
				string.Format( "GIMMICKS_{0:000}", tGimmick.ID ),
				KEY_FINISHED,
				tGimmick.isFinish()
				);
		}
	}
	void	ISaveLoad.load( SaveData iSaveData )
	{
		foreach( Gimmick tGimmick in GetGimmicks() ) {
			string keyFinish = string.Format( "GIMMICKS_{0:000}", tGimmick.ID );
			// The current flag is passed as the default, so a gimmick missing from the save keeps
			// its present state.
			tGimmick.setFinish( iSaveData.get( keyFinish, KEY_FINISHED, tGimmick.isFinish() ) );
		}
	}
	#endregion
	
[System.Serializable]
	private	class	GimmickDictionary	: IIdentifiableDictionary< int, Gimmick >
	{
		public	GimmickDictionary( Gimmick[] iList, int	iInvalid )
			: base( iList, iInvalid )
		{
		}
	}
	
	public	Gimmick[]	List;
	
	private 	GimmickDictionary	mGimmickDictionary;
	
	
	public Gimmick[] GetGimmicks()
	{
		return List;
	}
	
	public Gimmick GetGimmick( int iID )
	{
		// An unknown ID returns null instead of throwing; Gimmick_TappedOpenClose_CheckGimmick
		// treats that null as unlocked.
		return mGimmickDictionary.ContainsKey( iID ) ? mGimmickDictionary[ iID ] : null;
	}
	
	public	Gimmick	GetGimmick( string iName )
	{
		// A linear scan by name in which the first match wins.
		foreach( Gimmick tGimmick in List )
		{
			if( iName.Equals( tGimmick.Name ) )
			{
				return	tGimmick;
			}
		}
		
		return	null;
	}
	
	protected override void Initialize()
	{
		mGimmickDictionary = new GimmickDictionary( List, 0 );
		
		SaveData tSaveData = SingletonMonoBehaviour< SaveData >.GetInstance();
		// Loading happens right after registering, so the saved finished flags are applied during
		// Initialize.
		tSaveData.addRegister( SAVE_KEY, this );
		tSaveData.load( SAVE_KEY );
	}
	
	private	void	OnDestroy()
	{
		SaveData tSaveData = SingletonMonoBehaviour< SaveData >.GetInstance();
		// SaveData may already be gone at teardown; Unity's bool test covers both null and
		// destroyed.
		if( !tSaveData )	return;
		
		tSaveData.removeRegister( SAVE_KEY );
	}
}
