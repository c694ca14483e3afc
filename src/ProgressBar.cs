/*
 * Shows "done / total" on rateText: the first SetTime after StartDownloading sets the total and
 * resets done to 0, later calls set done, and FinishDownloading makes done equal the total, so 12
 * then 5 shows 5 / 12.
 */
using UnityEngine;

/// <summary>
/// ダウンロードのプログレスバー。DownloadViewから開始・進行・完了を受け取り、終わったファイル数／ファイル数を表示する。
/// 開始の直後に届く値がファイル数、その後の値が終わったファイル数。
/// </summary>
public class ProgressBar : MonoBehaviour
{
	public TextMesh rateText;

	private int mFileCount;
	private int mDoneCount;
	private bool mIsStarting;

	private void StartDownloading()
	{
		mIsStarting = true;
	}

	private void SetTime(int iTime)
	{
		if (mIsStarting)
		{
			mFileCount = iTime;
			mDoneCount = 0;
			mIsStarting = false;
		}
		else
		{
			mDoneCount = iTime;
		}
		updateText();
	}

	private void FinishDownloading()
	{
		mDoneCount = mFileCount;
		updateText();
	}

	private void updateText()
	{
		rateText.text = mDoneCount + " / " + mFileCount;
	}
}
