/*
 * Fetches a JSON list of files for a platform and saves each file in order under
 * persistentDataPath/platform, stopping at the first failure. Progress goes to the object set by
 * setCallback as a dictionary with stats and time, so setCallback must be called before downLoad.
 * For three files the calls run (3,3), (2,1), (2,2), (2,3), (0,3); if the second file fails, they
 * stop after (3,3), (2,1) with (1,1).
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// アセットのダウンロード管理。一覧を取得してファイルを一つずつ保存し、進み具合をコールバックで知らせる。
/// stats: 3 開始(time = ファイル数)、2 進行(time = 終わったファイル数)、0 完了、1 エラー。
/// </summary>
public class DLManager : SingletonMonoBehaviour<DLManager>
{
	private class FileList
	{
		public FileEntry[] files { get; set; }
	}

	private class FileEntry
	{
		public string url { get; set; }
		public long size { get; set; }
	}

	private GameObject mCallbackObject;
	private string mCallbackMethod;
	/// <summary>
	/// Defaults to the Android folder until downLoad sets a platform, which then also decides where
	/// getFilePath looks.
	/// </summary>
	private string mPlatform = DownloadView.FILE_PLATFORM_ANDROID;

	/// <summary>
	/// 進み具合を知らせる先を設定する。
	/// </summary>
	public void setCallback(GameObject iObject, string iMethod)
	{
		mCallbackObject = iObject;
		mCallbackMethod = iMethod;
	}

	/// <summary>
	/// ダウンロードしたファイルのパス(file://)を返す。
	/// </summary>
	public string getFilePath(string iFileName)
	{
		return "file://" + Path.Combine(getDirectory(), iFileName);
	}

	/// <summary>
	/// 一覧(iUrl?platform=…)を取得してダウンロードを始める。
	/// </summary>
	public void downLoad(string iUrl, string iPlatform)
	{
		mPlatform = iPlatform;
		StartCoroutine(downLoadFiles(iUrl));
	}

	private string getDirectory()
	{
		return Path.Combine(Application.persistentDataPath, mPlatform);
	}

	private IEnumerator downLoadFiles(string iUrl)
	{
		WWW tList = new WWW(iUrl + "?platform=" + mPlatform);
		yield return tList;
		FileList tFiles = readList(tList);
		// A request error, invalid JSON or a list without files all report (1, 0) before anything
		// is saved.
		if (tFiles == null)
		{
			callback(1, 0);
			yield break;
		}

		DataArray tData = new DataArray(tFiles.files.Length);
		callback(3, tData.Count);
		for (int i = 0; i < tData.Count; i++)
		{
			tData.setUrl(i, tFiles.files[i].url);
			tData.setSize(i, tFiles.files[i].size);
			tData.setDirName(i, getDirectory());
			WWW tFile = new WWW(tData.getUrl(i));
			yield return tFile;
			// A download error or an IOException while writing reports status 1 with the number of
			// files finished so far.
			if (!string.IsNullOrEmpty(tFile.error) || !saveFile(tData, i, tFile.bytes))
			{
				callback(1, i);
				yield break;
			}
			callback(2, i + 1);
		}
		callback(0, tData.Count);
	}

	private FileList readList(WWW iList)
	{
		if (!string.IsNullOrEmpty(iList.error))
		{
			return null;
		}
		try
		{
			FileList tFiles = JsonSerializer.Deserialize<FileList>(iList.text);
			return tFiles != null && tFiles.files != null ? tFiles : null;
		}
		catch (JsonException)
		{
			return null;
		}
	}

	private bool saveFile(DataArray iData, int iIndex, byte[] iBytes)
	{
		iData[iIndex] = iBytes;
		iData.setPath(iIndex, Path.Combine(iData.getDirName(iIndex), iData.getFileName(iIndex)));
		try
		{
			Directory.CreateDirectory(iData.getDirName(iIndex));
			File.WriteAllBytes(iData.getPath(iIndex), iData[iIndex]);
			return true;
		}
		catch (IOException)
		{
			return false;
		}
	}

	private void callback(int iStats, int iTime)
	{
		Dictionary<string, int> tData = new Dictionary<string, int>();
		tData.Add("stats", iStats);
		tData.Add("time", iTime);
		mCallbackObject.SendMessage(mCallbackMethod, tData);
	}
}
