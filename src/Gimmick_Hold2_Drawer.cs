using UnityEngine;

public class Gimmick_Hold2_Drawer : Gimmick_TappedOpenClose {
	/// <summary>
	/// 正解のキャラクター
	/// </summary>
	public string correctCharacter;
	
	/// <summary>
	/// The m drawer gimmick manager.
	/// </summary>
	private DrawerGimmickManager mDrawerGimmickManager;
	
	/// <summary>
	/// タップ処理.
	/// </summary>
	public override void Tapped (TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);
		mDrawerGimmickManager.isCorrectAnswer(this);
	}
	
	/// <summary>
	/// Gets the correct character.
	/// </summary>
	/// <returns>The correct character.</returns>
	public string getCorrectCharacter()
	{
		return correctCharacter;
	}
	
	/// <summary>
	/// ゲーム開始時処理
	/// </summary>
	protected override void Awake()
	{
		openObject = closeObject;
		closeObject = null;
		
		base.Awake();
		
		mDrawerGimmickManager = SingletonMonoBehaviour<DrawerGimmickManager>.GetInstance();
		close();
	}
}
