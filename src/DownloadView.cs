/*
 * Loading screen that starts a DLManager download one second after Start and shows its progress.
 * DLManager reports back by calling callbackDownLoad on this object by name. Each report updates
 * the label and forwards start, progress and finish messages to the progress bar object; finish
 * and error are also passed on to _CallBackObj.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DownloadView : MonoBehaviour
{
	
	
	private const string JSON_URL				= "http://assets.example/assetdata/DownLoad.php";
	public const string FILE_PLATFORM_ANDROID   = "Android";
	public  const string FILE_PLATFORM_IOS      = "iOS";
	//////////////////
	//テキスト型
	public TextMesh _LoadingText;
	//下のテキスト型はプログレスバーのTextMesh
	public TextMesh _LoadingRateText;
	//プログレスバーのオブジェクトに付けたスクリプトのName
	public GameObject _Progress;
	//終わった時に送るメッセージ用プログレスバーではない
	public GameObject _CallBackObj;
	//ダウンロード管理クラス
	private DLManager mDLManager;
	//終わったファイル数
	private	int				downloadCount;
	
	// Use this for initialization
	void Start ()
	{
		downloadCount = 0;
		//ダウンロードクラスのインスタンスを取得
		mDLManager = DLManager.GetInstance();
		//ダウンロードした時に帰ってくるメソットを指定
		mDLManager.setCallback(this.gameObject, "callbackDownLoad");
		//ダウンロードを開始
		StartCoroutine( "downloadStart");
	}
	
	
	
	//終わった時に送るメッセージ
	public void downloadEnd()
	{
		// SendMessage needs a FinishDownloading method on that object; Unity logs an error if
		// nothing receives it.
		_CallBackObj.SendMessage("FinishDownloading");
	}
	
	//ダウンロードを開始させるコルーチン
	//途切れる場合はここで1秒ほど待ってから開始している
	private IEnumerator downloadStart()
	{
		yield return new WaitForSeconds(1f);
		mDLManager.downLoad(JSON_URL, FILE_PLATFORM_ANDROID);
	}
	
	
	/// <summary>
	/// The dictionary must hold "stats", and also "time" for codes 2 and 3, or the indexer throws.
	/// Code 0 is handled as success, 1 as error, 3 as start and 2 as progress; any other code
	/// changes nothing.
	/// </summary>
	private void callbackDownLoad(Dictionary<string, int> data)
	{
		if(data["stats"] == 0)
		{
			Debug.Log("STATS.SUCCESS");
			this._LoadingText.text = "完了：再起動します";
			//終了時にダウンロードが完了しているとスクリプト
			//にメッセージを送る
			_Progress.SendMessage("FinishDownloading");

			downloadEnd();	// SendMessageがむしむしするので直接呼び込む
		}
		else if(data["stats"] == 2)
		{
			Debug.Log("STATS.NOW_SUCCESS =="+ data["time"]);
			this._LoadingText.text = "Now Downloading";
			
			//プログレスバーに進行時間を送る
			//今回はファイル数なので、ファイルダウンロードが終わった段階で進む
			//一つのファイル内での進行状態ではない
			_Progress.SendMessage("SetTime", data["time"]);
		}
		else if(data["stats"] == 3)
		{
			Debug.Log("STATS.START  =="+ data["time"]);
			this._LoadingText.text = "Download Start";
			
			//ダウンロード開始時に送られるメッセージ
			_Progress.SendMessage("StartDownloading");
			
			_Progress.SendMessage("SetTime", data["time"]);
		}
		else if(data["stats"] == 1)
		{
			Debug.Log("STATS.ERROR");
			this._LoadingText.text = "エラー：再起動してください";
			//エラー時に送られる
			_CallBackObj.SendMessage("ErrorDownloading");
		}
	}
}
