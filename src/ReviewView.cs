/*
 * Asks for a review in a yes/no TextWindow loaded from Resources. ViewReview keeps this object and
 * the window across scene loads. OnDialogFinish takes the answer for the window opened with this
 * gameObject, destroys both objects, and only on YES stores ISREVIEW = 1 in PlayerPrefs and opens
 * the store page.
 */
using UnityEngine;

/// <summary>
/// レビューのお願い。はいならストアのページを開き、もう聞かない。いいえなら次回また聞く。
/// 答えるまでシーンが変わっても残る。
/// </summary>
public class ReviewView : SingletonMonoBehaviour<ReviewView>
{
	private const string STORE_LINK = "http://store.example/escape";
	private const string REVIEW_TEXT = "遊んでくれてありがとう！\nよろしければレビューをお願いします。";

	private TextWindow mTextWindow;

	/// <summary>
	/// はい／いいえのウィンドウでレビューをお願いする。
	/// </summary>
	public void ViewReview()
	{
		if (!mTextWindow)
		{
			mTextWindow = Instantiate(Resources.Load<TextWindow>("UIs/TextWindow")) as TextWindow;
		}
		DontDestroyOnLoad(gameObject);
		DontDestroyOnLoad(mTextWindow.gameObject);
		Vector3 tPosition = new Vector3(0, 0, -500);
		mTextWindow.open(gameObject, ResponseType.YES_OR_NO, tPosition, tPosition, 0, REVIEW_TEXT);
	}

	private void OnDialogFinish(Reaction iReaction)
	{
		Destroy(mTextWindow.gameObject);
		Destroy(gameObject);
		if (iReaction != Reaction.YES)
		{
			return;
		}
		PlayerPrefs.SetInt("ISREVIEW", 1);
		Application.OpenURL(STORE_LINK);
	}
}
