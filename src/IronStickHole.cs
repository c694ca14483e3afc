/*
 * Models one hole that takes an iron stick of a fixed shape. A tap moves the item selected in the
 * item slot menu into the hole, turns the linked switch on and notifies the entrance gimmick, and
 * returnIronStick gives the stick back. The placed stick's string ID is saved under a key built
 * from the hole's shape, so holes of different shapes keep separate state. setup must run before
 * any tap, because it fetches the item slot menu and loads the saved stick.
 */
using UnityEngine;


/// <summary>
/// メニュー
/// </summary>
public class IronStickHole : BRMenu, ISaveLoad
{
	#region 列挙型
	public enum IronStickType
	{
		MOON,
		TRIANGLE,
		DIAMOND,
		STAR
	}
	#endregion
	//セーブするキーのフォーマット
	private const string SAVE_KEY_FORMAT = "IRON_STICK_HOLE_";
	/// <summary>
	/// Each shape is accepted in two forms, the plain stick and its zoom variant, and both
	/// isIronStick and isCorrect check the pair.
	/// </summary>
	private const string IRON_STICK_ID_MOON = "IronStick_moon";
	private const string IRON_STICK_ID_TRIANGLE = "IronStick_triangle";
	private const string IRON_STICK_ID_DIAMOND = "IronStick_diamond";
	private const string IRON_STICK_ID_STAR = "IronStick_star";
	private const string IRON_STICK_ID_MOON_ZOOM = "IronStick_moon_zoom";
	private const string IRON_STICK_ID_TRIANGLE_ZOOM = "IronStick_triangle_zoom";
	private const string IRON_STICK_ID_DIAMOND_ZOOM = "IronStick_diamond_zoom";
	private const string IRON_STICK_ID_STAR_ZOOM = "IronStick_star_zoom";
	
	/// <summary>
	/// 何か抜けたような穴
	/// </summary>
	/// 日本語専用
	private string text = "何かが抜けたような穴が空いている。";
	/// <summary>
	/// Set by a button tap and cleared on load, so the hole text and the insert sound come only
	/// from player input and not from restoring a saved stick.
	/// </summary>
	private bool tap = false;
	private string textEnglish;

	public Gimmick_Hold3Entrance gimmick_Hold3Entrance;
	public Switch ironStickSwitch;

	public IronStickHole.IronStickType ironStickType;

	/// <summary>
	/// The stick currently in the hole, or null when the hole is empty; its string ID is what gets
	/// saved.
	/// </summary>
	private Item mSettedIronStick = null;
	
	private Menu_ItemSlot mMenu_ItemSlot;

	#region 実装

	/// <summary>
	/// 保存
	/// </summary>
	void ISaveLoad.save(SaveData iSaveData)
	{
		// The enum name completes the key, so a STAR hole saves under IRON_STICK_HOLE_STAR.
		string tKey = SAVE_KEY_FORMAT + ironStickType;

		if (mSettedIronStick != null)
		{
			iSaveData.set(tKey, "mSettedIronStick", mSettedIronStick.getStringID());
		}
		else
		{
			// An empty hole is written as well, so the key always reflects the current state.
			iSaveData.set(tKey, "mSettedIronStick", string.Empty);
		}
	}

	/// <summary>
	/// 読み込み
	/// </summary>
	void ISaveLoad.load(SaveData iSaveData)
	{
		string tKey = SAVE_KEY_FORMAT + ironStickType;
		string tSettedIronStick = iSaveData.get(tKey, "mSettedIronStick", string.Empty);
		tap = false;

		// setIronStick applies the same checks as a tap: a null or non-stick item leaves the hole
		// empty, and with tap cleared no window or sound follows.
		setIronStick(Items.GetInstance().GetItem(tSettedIronStick));
	}

	#endregion
	#region publicメソッド

	/// <summary>
	/// 鉄棒が挿さっているかどうか
	/// </summary>
	public bool isSwitch()
	{
		return ironStickSwitch.isSwitch();
	}
	/// <summary>
	/// 鉄棒が挿さっているかどうか
	/// </summary>
	public bool isSettedIronStick()
	{
		return mSettedIronStick != null;
	}
	/// <summary>
	/// 挿入された鉄棒が正解かどうか
	/// </summary>
	public bool isCorrect()
	{
		if (mSettedIronStick == null)
		{
			return false;
		}
		// Each shape matches one plain ID and one zoom ID. For example, a STAR hole is correct
		// with IronStick_star or IronStick_star_zoom, and a MOON stick in it returns false.
		string tAnswer = string.Empty;
		switch (ironStickType)
		{
			case IronStickType.MOON:
				tAnswer = IRON_STICK_ID_MOON;
				break;
			case IronStickType.TRIANGLE:
				tAnswer = IRON_STICK_ID_TRIANGLE;
				break;
			case IronStickType.DIAMOND:
				tAnswer = IRON_STICK_ID_DIAMOND;
				break;
			case IronStickType.STAR:
				tAnswer = IRON_STICK_ID_STAR;
				break;
		}
		string tAnswer2 = string.Empty;
		switch (ironStickType)
		{
			case IronStickType.MOON:
				tAnswer2 = IRON_STICK_ID_MOON_ZOOM;
				break;
			case IronStickType.TRIANGLE:
				tAnswer2 = IRON_STICK_ID_TRIANGLE_ZOOM;
				break;
			case IronStickType.DIAMOND:
				tAnswer2 = IRON_STICK_ID_DIAMOND_ZOOM;
				break;
			case IronStickType.STAR:
				tAnswer2 = IRON_STICK_ID_STAR_ZOOM;
				break;
		}
		//どちらかだったら正解
		return mSettedIronStick.getStringID() == tAnswer || mSettedIronStick.getStringID() == tAnswer2;
	}

	#endregion
	#region Buttonの受付

	/// <summary>
	/// ボタンイベント受付
	/// </summary>
	public override void OnButtonActionHandler(BRMenuButton iButton)
	{
		base.OnButtonActionHandler(iButton);
		
		Debug.Log(iButton.name);
		// Marking the tap first lets setIronStick show the hole text when nothing is selected and
		// play the insert sound on success.
		tap = true;
		setIronStick(mMenu_ItemSlot.getSelectedItem());
		// Runs after every tap, whether or not a stick went in, so the switch and the gimmick
		// always see the current state.
		updateStatus();
		gimmick_Hold3Entrance.onInputIronStick();

	}

	/// <summary>
	/// 鉄棒を返す
	/// </summary>
	public void returnIronStick()
	{
		// The stick goes back into the item slots before the field is cleared. The switch is then
		// set off directly and again through updateStatus.
		mMenu_ItemSlot.addItem(mSettedIronStick);
		mSettedIronStick = null;

		ironStickSwitch.setOFF();
		updateStatus();
	}

	#endregion
	#region private

	/// <summary>
	/// 初期化
	/// </summary>
	public void setup()
	{
		mMenu_ItemSlot = Menu_ItemSlot.getInstance();


		// Uses the same key format as save and load, so this hole's registration, load and
		// OnDestroy all use one key.
		string tKey = SAVE_KEY_FORMAT + ironStickType;

		//ロード登録について
		SingletonMonoBehaviour<SaveData>.GetInstance().addRegister(tKey, this);
		// Registration under this key comes before the load of the same key, and updateStatus then
		// syncs the switch with whatever stick was restored.
		SingletonMonoBehaviour<SaveData>.GetInstance().load(tKey);

		updateStatus();
	}

	/// <summary>
	/// 鉄棒をさす
	/// </summary>
	private void setIronStick(Item iItem)
	{
		//失敗
		if (iItem == null)
		{
			//タップされていたら
			if (tap)
			{
				SingletonMonoBehaviour<UIWindowManager>.GetInstance().openTextWindow(gameObject, text);
			}
			return;
		}
		// Items that are not iron sticks are ignored without any message.
		if (!isIronStick(iItem))
		{
			return;
		}

		//設置中なら
		if (mSettedIronStick != null)
		{
			// A second stick can't replace one already in place; the first must be returned before
			// another goes in.
			return;
		}

		mSettedIronStick = iItem;

		// Removing the stick from the item slots keeps it from sitting in the inventory and the
		// hole at the same time.
		mMenu_ItemSlot.removeItem(iItem, true);

		ironStickSwitch.setON();

		//タップされていたら
		if (tap)
		{
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SEList.SE_20);
		}
	}
	/// <summary>
	/// 状態を更新
	/// </summary>
	private void updateStatus()
	{
		ironStickSwitch.setSwitch(isSettedIronStick());
	}

	/// <summary>
	/// 鉄棒かどうか
	/// </summary>
	private bool isIronStick(Item iItem)
	{
		if (iItem == null)
		{
			return false;
		}
		// Any of the eight stick IDs qualifies here, whatever this hole's shape. Shape matching is
		// left to isCorrect, so a stick of another shape can still be inserted.
		switch (iItem.getStringID())
		{
			case IRON_STICK_ID_DIAMOND:
			case IRON_STICK_ID_MOON:
			case IRON_STICK_ID_STAR:
			case IRON_STICK_ID_TRIANGLE:
				return true;

			case IRON_STICK_ID_DIAMOND_ZOOM:
			case IRON_STICK_ID_MOON_ZOOM:
			case IRON_STICK_ID_STAR_ZOOM:
			case IRON_STICK_ID_TRIANGLE_ZOOM:
				return true;
			default:
				return false;
		}
	}


	/// <summary>
	/// 削除時
	/// </summary>
	private void OnDestroy()
	{
		SaveData tSaveData = SingletonMonoBehaviour<SaveData>.GetInstance();
		// SaveData may already be gone during teardown, and in that case nothing is saved or
		// unregistered.
		if (tSaveData == null)
		{
			return;
		}
		// The save runs while this hole is still registered, so its stick is written before the
		// registration under this key is dropped.
		string tKey = SAVE_KEY_FORMAT + ironStickType;

		//強制セーブ
		tSaveData.save();

		//ロード登録削除
		tSaveData.removeRegister(tKey);
	}

	#endregion
}
