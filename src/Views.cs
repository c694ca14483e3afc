/*
 * Holds the list of View definitions and looks them up for Viewer and ViewerManager. Integer IDs
 * are looked up in a dictionary built during Initialize, and string IDs by scanning the list. The
 * class registers itself with SaveData and loads at once, storing each view's previous-view ID
 * under its own key. It unregisters when destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ビューリスト。
/// </summary>
public class Views
	: XMLSingleton<Views>
	, ISaveLoad
{
	// 識別用のキー
	private const string SAVE_KEY = "VIEWS";
	/// <summary>
	/// Combined with SAVE_KEY, this pads the ID to three digits, so view 7 is stored under
	/// "VIEWS_007" and view 1234 under "VIEWS_1234".
	/// </summary>
	private const string PREFIX_FORMAT = "{0:000}";
	private const string KEY_PREV_VIEW_ID = "PrevViewID";
	/// <summary>
	/// The string ID is appended to this, so "Abc" loads the resource at "Views/View_Abc".
	/// </summary>
	private const string RESOURCE_PATH_FORMAT = "Views/View_";

	/// <summary>
	/// 前のView管理用辞書の型名のエイリアス。
	/// </summary>
	[System.Serializable]
	private class ViewDictionary
		: IIdentifiableDictionary<int, View>
	{
		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="iList">リスト。</param>
		/// <param name="iInvalid">無効値。</param>
		public ViewDictionary(View[] iList, int iInvalid)
			: base(iList, iInvalid) { }
	};


	/// <summary>
	/// ビューのリストを管理します。
	/// </summary>
	public View[] List;


	/// <summary>
	/// 辞書データ。
	/// </summary>
	private ViewDictionary mViewDictionary;

	void ISaveLoad.save(SaveData iSaveData)
	{
		// 全てのView情報を処理を行います。
		foreach (var lView in GetViews()) {
			// Viewを判別して保存します。
			var lDicKey = string.Format(SAVE_KEY + "_" + PREFIX_FORMAT, lView.getID());
			// Writes one entry for each view in List, keyed by that view's own ID.
			iSaveData.set(lDicKey, KEY_PREV_VIEW_ID, lView.getPrevViewID());
		}
	}

	/// <summary>
	/// Passes 0 as the fallback, so a view with no saved entry gets 0 as its previous-view ID.
	/// </summary>
	void ISaveLoad.load(SaveData iSaveData)
	{
		// 全てのView情報を処理を行います。
		foreach (var lView in GetViews()) {

			// Viewを判別して読み込みます。
			var dicKey = string.Format(SAVE_KEY + "_" + PREFIX_FORMAT, lView.getID());

			// Viewの前のビューIDをロード。
			lView.setPrevViewID(iSaveData.get(dicKey, KEY_PREV_VIEW_ID, 0));
		}
	}

	#region

	/// <summary>
	/// Viewのリストを返します。
	/// </summary>
	public View[] GetViews()
	{
		return List;
	}


	/// <summary>
	/// IDを指定して、Viewを取得します。
	/// </summary>
	/// <param name="iID">ビューのID。IIdentifiable Interfaceを継承しているオブジェクトです（BR Object Unique ID）。</param>
	public View GetView(int iID)
	{
		// An unknown ID gives null rather than an exception; Viewer.changeView then does nothing.
		return mViewDictionary.ContainsKey (iID) ? mViewDictionary[iID] : null;
	}

	/// <summary>
	/// 文字列IDを指定して、Viewを取得します。
	/// </summary>
	/// <param name="iStringID">ビューの文字列ID。</param>
	public View GetView(string iStringID)
	{
		// Linear scan in list order, so if two views share a string ID, the earlier one is
		// returned.
		foreach (View lView in List) {
			if (iStringID.Equals(lView.StringID)) {
				return lView;
			}
		}

		return null;
	}

	/// <summary>
	/// 文字列IDのViewのリソースを取得します。
	/// </summary>
	public static T_TYPE GetResource<T_TYPE>(string iStringID) where T_TYPE : UnityEngine.Object
	{
		return Resources.Load<T_TYPE>(RESOURCE_PATH_FORMAT + iStringID);
	}
	#endregion


	/// <summary>
	/// 初期化。
	/// </summary>
	protected override void Initialize()
	{
		// Builds the dictionary with 0 as its invalid value; GetView(int) depends on this having
		// run.
		mViewDictionary = new ViewDictionary(List, 0);
		// Registers first and then loads SAVE_KEY right away, so saved previous-view IDs apply at
		// start-up.
		SaveData.GetInstance().addRegister(SAVE_KEY, this);
		SaveData.GetInstance().load(SAVE_KEY);
	}

	private void OnDestroy()
	{
		var lSaveData = SaveData.GetInstance();
		// Skips unregistering when no live SaveData instance is returned.
		if (!lSaveData) {
			return;
		}

		lSaveData.removeRegister(SAVE_KEY);
	}

};
