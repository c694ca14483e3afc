/*
 * Holds one panel slot in a puzzle. A tap through OnButtonActionHandler either places the item
 * selected in Menu_ItemSlot into the slot, spawning its prefab under panelLocator, or hands the
 * placed panel back to the item slots. After each tap, if the switch is still off and the placed
 * panel matches correctColor, the switch turns on and the entrance gimmick is told. The placed
 * panel and the switch state are saved and loaded through ISaveLoad under a key built from
 * correctColor; Awake registers it and OnDestroy saves and unregisters it.
 */
using UnityEngine;
public class PanelSwitch : BRMenu, ISaveLoad
{
    /// <summary>
    /// Prefix for the save key; the enum name of correctColor is appended, so each colour's slot
    /// keeps its own save entry.
    /// </summary>
    private const string	SAVE_KEY_FORMAT				= "PANEL_SWITCH_";
    private const string	PANEL_RESOURCE_PATH_FORMAT 	= "Gimmicks/Panels/";
    private const string	PANEL_ID_A					= "book_a";
    private const string	PANEL_ID_N					= "book_n";
    private const string	PANEL_ID_G					= "book_g";

    private HondanaGimmickManager mHondanaGimmickManager;

    public int				num;

    public Gimmick_Entrance	mGimmick_Entrance;

    public Transform		panelLocator;

    public PanelColor		correctColor;

    public SEList			inputSE;

    private bool			isNoAwake;

	#region Instance
	/*--------------------------------------
	 * インスタンス変数
	 *--------------------------------------*/

	#region 非公開
	// 入力されたパネル
	private Item mInputedPanel;
	
	private Menu_ItemSlot mMenu_ItemSlot;
	#endregion

	#region 公開
	// スイッチが押された？
	public bool mIsSwitch;
	#endregion
	#endregion

	#region ISaveLoad
	/*--------------------------------------
	 * 
	 * ISaveLoad
	 *-------------------------------------*/	
	void ISaveLoad.save(SaveData iSaveData)
	{
		// Panel absence is stored as an empty ID, which load passes back to the item lookup.
		string saveKey = SAVE_KEY_FORMAT + correctColor;
		
		iSaveData.set(saveKey, "lampSwitch"		, isSwitch());

		if (mInputedPanel == null) {
			iSaveData.set(saveKey, "mInputedPanel", string.Empty);
		}
		else {
			iSaveData.set(saveKey, "mInputedPanel", mInputedPanel.getStringID());
		}
	}
	
	void ISaveLoad.load(SaveData iSaveData)
	{
		string saveKey = SAVE_KEY_FORMAT + correctColor;
		
		// Restores the switch before the panel; setPanel(Item) below never changes the switch, so
		// the restored value stands.
		setSwitch(iSaveData.get(saveKey, "lampSwitch", false));
		string id = iSaveData.get(saveKey, "mInputedPanel", string.Empty);
		setPanel(Items.GetInstance().GetItem(id));
	}

	#endregion

	#region PanelSwitch
	public bool isSwitch()
	{
		return mIsSwitch;
	}
	
	public void reverseSwitch()
	{
		setSwitch(!mIsSwitch);
	}
	
	public void setSwitch(bool iIsSwitchOn)
	{
		mIsSwitch = iIsSwitchOn;
	}	
	#endregion

	#region BRMenu
	public override void OnButtonActionHandler (BRMenuButton iButton){
		base.OnButtonActionHandler (iButton);

		inputPanel();
	}
	#endregion

	#region Private
	private void inputPanel()
	{
		// Once the entrance gimmick reports finished, taps are ignored and the slot is frozen.
		if (mGimmick_Entrance.isGimmickFinish()) {
			return;
		}
		
		// An empty slot takes the selected item; a filled slot gives its panel back instead, so a
		// tap toggles between the two.
		if (mInputedPanel == null) {
			setPanel();
		} else {
			returnPanel();
		}
		
		// Runs after both placing and returning; after a return the slot is empty and isCorrect
		// fails, so nothing is signalled.
		inputButtonAction();
	}
	
	private void inputButtonAction() {
		// An already-on switch stays on and does not notify the entrance again until returnPanel
		// turns it off.
		if (isSwitch()) { return; }
		
		if (!isCorrect()) { return; }
		
		setSwitch(true);
		mGimmick_Entrance.onInputPanel();
	}
	
	private void setPanel()
	{
		setPanel(mMenu_ItemSlot.getSelectedItem());
	}
	
	private void setPanel(string iItemID)
	{
		setPanel(Items.GetInstance().GetItem(iItemID));
	}
	
	private void setPanel(Item iItem)
	{
		// The first call after the object starts skips the sound and the setBook notice, but still
		// places the panel; every later placement of a valid panel plays both.
		if (isNoAwake) {
			if (iItem != null && isPanel(iItem)) {
				SoundManager.GetInstance().PlaySE(inputSE);
				mHondanaGimmickManager.setBook(this);
			}
		}
		else {
			isNoAwake = true;
		}
		
		// Items that are not one of the three book IDs, including null, leave the slot empty and
		// stay in the item slots.
		if (!isPanel(iItem)) { return; }
		
		mInputedPanel = iItem;
		
		mMenu_ItemSlot.removeItem(iItem);
		mMenu_ItemSlot.releaseSelectSlot();
		
		// The prefab path is the prefix plus the item ID, for example "Gimmicks/Panels/book_a".
		string path = PANEL_RESOURCE_PATH_FORMAT + mInputedPanel.getStringID();
		
		Transform prefab = Resources.Load<Transform>(path);
		Transform panel = Instantiate(prefab) as Transform;
		panel.parent = panelLocator;
		panel.localPosition = Vector3.zero;
		prefab = null;
		Resources.UnloadAsset(prefab);
	}
	
	private void returnPanel()
	{
		mMenu_ItemSlot.addItem(mInputedPanel);
		
		mInputedPanel = null;
		
		SoundManager.GetInstance().PlaySE(inputSE);
		setSwitch(false);
		
		// Relies on the spawned panel being the first child of panelLocator.
		Destroy(panelLocator.GetChild(0).gameObject);
		
		mHondanaGimmickManager.returnBook(this);
	}
	
	private bool isPanel(Item iItem)
	{
		if (iItem == null) { return false; }
		
		switch (iItem.getStringID()) {
		case PANEL_ID_A:
		case PANEL_ID_N:
		case PANEL_ID_G:
			return true;
		}
		
		return false;
	}
	
	private bool isCorrect()
	{
		if (mInputedPanel == null) { return false; }
		string correctPanelID = string.Empty;
		
		// Maps the slot's colour to the one panel ID it accepts; a colour with no case leaves the
		// empty string, which no panel ID matches.
		switch (correctColor) {
		case PanelColor.A:
			correctPanelID = PANEL_ID_A;
			break;
			
		case PanelColor.N:
			correctPanelID = PANEL_ID_N;
			break;
			
		case PanelColor.G:
			correctPanelID = PANEL_ID_G;
			break;
		}
		
		if (mInputedPanel.getStringID() == correctPanelID) {
			return true;
		}
		
		return false;
	}
	#endregion

	#region Awake/Destroy
	private void	Awake()
	{
		mMenu_ItemSlot = Menu_ItemSlot.getInstance();
		
		string saveKey = SAVE_KEY_FORMAT + correctColor;
		SaveData.GetInstance().addRegister(saveKey, this);
		SaveData.GetInstance().load(saveKey);

		mHondanaGimmickManager = HondanaGimmickManager.GetInstance();

	}
	
	private void	OnDestroy()
	{
		SaveData saveData = SaveData.GetInstance();
		
		// Returns when the SaveData instance is null or already destroyed, which can happen during
		// scene or application teardown.
		if (!saveData) { return; }
		
		string saveKey = SAVE_KEY_FORMAT + correctColor;
		
		// Saves before unregistering so this slot's state is still included in the save.
		saveData.save();
		saveData.removeRegister(saveKey);
	}
	#endregion
}
