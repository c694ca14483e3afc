/*
 * Shows an item window and a text window together as one pop-up, placed at a fixed root position
 * under the item window menu. Each child window is loaded from Resources on first use and then
 * reused. open proceeds only when both existing children report they can open. close hands the
 * closing to the children and updates the swipe-down guide, and OnDialogFinish closes this
 * container only once both children are closed or absent.
 */
using UnityEngine;

/// <summary>
/// アイテムウィンドウとテキストウィンドウの両方を扱うクラス
/// </summary>
public class ItemTextWindow : UIWindow
{
	#region UI
	public Transform textWindowLocator;
	public Transform itemWindowLocator;

	#endregion

	#region private定義
	private const float TRANSITION_TIME = 0.1f;
	private TextWindow mTextWindow;
	private ItemWindow mItemWindow;
	private SoundManager mSoundManager;

	/// <summary>
	/// Equals (0, 0, -500). It is used both as this object's position and as the position passed to
	/// the base open.
	/// </summary>
	private readonly Vector3 mUI_RootLocator = Vector3.back * 500f;
	#endregion

	/// <summary>
	/// 表示中のアイテムを取得する
	/// </summary>
	public Item getItemWindowItem()
	{
		return mItemWindow.getDialogItem();
	}

	/// <summary>
	/// 単体で開けるかどうか
	/// </summary>
	public bool isMembersOpenable()
	{
		// A child that has not been created yet counts as openable, so the first open always
		// passes this check.
		bool tCanOpenText = mTextWindow ? mTextWindow.isOpenable() : true;
		bool tCanOpenItem = mItemWindow ? mItemWindow.isOpenable() : true;
		return tCanOpenText && tCanOpenItem;
	}

	/// <summary>
	/// ウィンドウを開く
	/// </summary>
	public void open(GameObject iResumeObject, ResponseType iReactionType, Vector3 iMoveFrom, Item iItem)
	{
		// Uses the item's comment in the system language as the text, so iItem must not be null
		// here.
		open(iResumeObject, iReactionType, iMoveFrom, iItem, iItem.getComment());
	}
	public void open(GameObject iResumeObject, ResponseType iReactionType, Vector3 iMoveFrom, Item iItem, string iText)
	{
		if (!isMembersOpenable())
		{
			return;
		}
		// The container opens at its fixed root, and only the item window moves from iMoveFrom. A
		// null item skips the item window, and an empty text skips the text window.
		base.open(iResumeObject, iReactionType, mUI_RootLocator, string.Empty);
		openItemWindow(iItem, iMoveFrom);
		openTextWindow(iText);
	}

	public void open(GameObject iResumeObject, ResponseType iReactionType, Vector3 iMoveFrom, Item iItem, string iText, float iTime)
	{
		if (!isMembersOpenable())
		{
			return;
		}
		Debug.Log("open3");
		// Same as the overload above, except that iTime sets the transition time of the container
		// and the item window; the text window keeps its own timing.
		base.open(iResumeObject, iReactionType, mUI_RootLocator, iTime, string.Empty);
		openItemWindow(iItem, iMoveFrom, iTime);
		openTextWindow(iText);
	}
	/// <summary>
	/// ウィンドウを閉じる。
	/// 事前にこのスクリプトを使用している人は反応を受け取って、その後に閉じる
	/// </summary>
	public override void close()
	{
		// The swipe-down guide is shown only when the current view of the front viewer allows
		// flicking back.
		SingletonMonoBehaviour<ViewerManager>.GetInstance().guide_SwipeDown.SetActive(
			SingletonMonoBehaviour<ViewerManager>.GetInstance().getFrontViewer().getCurrentView().getView().isFlickPrev());
		// Only the children are closed here; base.close is called only from OnDialogFinish.
		if (mTextWindow)
		{
			mTextWindow.close();
		}
		if (mItemWindow)
		{
			mItemWindow.close();
		}
	}

	#region private

	protected override void Awake()
	{
		base.Awake();
		mSoundManager = SingletonMonoBehaviour<SoundManager>.GetInstance();
		transform.position = mUI_RootLocator;
		// The position is set before the parent, and assigning Transform.parent keeps the world
		// position, so the pop-up stays at the root position.
		transform.parent = Menu_ItemWindow.getInstance().transform;
	}

	/// <summary>
	/// アイテムウィンドウを開く
	/// </summary>
	private void openItemWindow(Item iItem, Vector3 iMoveFrom)
	{
		// The default transition lasts TRANSITION_TIME, 0.1 seconds.
		openItemWindow(iItem, iMoveFrom, TRANSITION_TIME);
	}
	/// <summary>
	/// アイテムウィンドウを開く
	/// </summary>
	private void openItemWindow(Item iItem, Vector3 iMoveFrom, float iTime)
	{
		if (iItem == null)
		{
			return;
		}
		loadItemWindow();
		mItemWindow.open(
			gameObject,
			ResponseType.NONE,
			iMoveFrom,
			itemWindowLocator.position,
			iTime,
			iItem);
	}

	/// <summary>
	/// テキストウィンドウを開く
	/// </summary>
	private void openTextWindow(string iText)
	{
		if (iText == string.Empty)
		{
			return;
		}
		loadTextWindow();
		mTextWindow.open(
			gameObject,
			ResponseType.NONE, 
			textWindowLocator.position, 
			iText);
	}

	/// <summary>
	/// アイテムウィンドウをロードする
	/// </summary>
	private void loadItemWindow()
	{
		// The window is loaded once and kept, so later opens reuse the same instance.
		if (mItemWindow)
		{
			return;
		}
		//Resourceのロード
		ItemWindow tItemWindowAsset =
			Resources.Load<ItemWindow>("UIs/ItemWindow");
		//実体化と配置
		mItemWindow = Instantiate(tItemWindowAsset) as ItemWindow;
		mItemWindow.transform.parent = itemWindowLocator;
		tItemWindowAsset = null;
		Resources.UnloadAsset(tItemWindowAsset);
	}

	/// <summary>
	/// テキストウィンドウをロードする
	/// </summary>
	private void loadTextWindow()
	{
		if (mTextWindow)
		{
			return;
		}
		//Resourceのロード
		TextWindow tTextWindowAsset =
			Resources.Load<TextWindow>("UIs/TextWindow");
		//実体化と配置
		mTextWindow = Instantiate(tTextWindowAsset) as TextWindow;
		mTextWindow.transform.parent = textWindowLocator;
		tTextWindowAsset = null;
		Resources.UnloadAsset(tTextWindowAsset);
	}

	private void OnDialogFinish(Reaction iResult)
	{
		if (mTextWindow)
		{
			mTextWindow.close();
		}
		if (mItemWindow)
		{
			mItemWindow.close();
		}
		// The container closes only when each child is missing or already in the CLOSE state, so a
		// child that is still closing delays it.
		if (!mTextWindow || mTextWindow.isState(UIWindowState.CLOSE))
		{
			if (!mItemWindow || mItemWindow.isState(UIWindowState.CLOSE))
			{
				base.close();
			}
		}
	}

	#endregion
}
