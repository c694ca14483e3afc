/*
 * Starts the title scene with the download flag cleared and the proxy variable pointing either at
 * a local asset server or at a port where nothing answers. It then checks the download menu, its
 * progress text, the files written under the persistent data path, and the flag afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The first title's download, through the asset server stand-in on a loopback port.</summary>
public class DownloadTests : GameTest
{
	/// <summary>
	/// ISDOWNLOAD is set to 1 by the base constructor, so it is cleared here, together with the
	/// proxy, before Host.Start so that the title sees both.
	/// </summary>
	private static void StartTitleBeforeTheDownload(string iProxy)
	{
		Environment.SetEnvironmentVariable("http_proxy", iProxy);
		PlayerPrefs.SetInt("ISDOWNLOAD", 0);
		PlayerPrefs.Save();
		Host.Start("TITLE");
	}

	[Fact]
	public void J23_TheFirstTitleDownloadsTheAssetsWithProgressThenReloadsWithoutIt()
	{
		using (AssetServer tServer = AssetServer.Start(0, Path.Combine(AppContext.BaseDirectory, "files")))
		{
			StartTitleBeforeTheDownload("http://127.0.0.1:" + tServer.Port);
			Assert.True(Shows("downloadMenu"));
			TextMesh tRate = Find<TextMesh>("LoadingRateText");
			List<string> tRates = new List<string>();
			// Frames run one at a time so that each distinct progress text is caught, skipping
			// empty text and repeats; the two files give exactly 0 / 2, 1 / 2, 2 / 2.
			for (int i = 0; i < 60; i++)
			{
				Engine.Frame();
				if (tRate.text != string.Empty && !tRates.Contains(tRate.text))
				{
					tRates.Add(tRate.text);
				}
			}
			Assert.Equal(new[] { "0 / 2", "1 / 2", "2 / 2" }, tRates);
			Assert.Equal("完了：再起動します", Find<TextMesh>("LoadingText").text);
			Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Android", "BGM_001")));
			Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Android", "TestText")));
			// After the wait the title has reloaded without the menu, tracked its view once, and
			// set the flag to 1.
			Host.Wait(2.5f);
			Assert.Equal(1, Logged("Analytics: track view TITLE"));
			Assert.False(Shows("downloadMenu"));
			Assert.Equal(1, PlayerPrefs.GetInt("ISDOWNLOAD", 0));
		}
	}

	[Fact]
	public void AnUnreachableServerShowsTheErrorAndLeavesTheDownloadToDo()
	{
		// Nothing answers on loopback port 1, so the download fails.
		StartTitleBeforeTheDownload("http://127.0.0.1:1");
		Host.Wait(1.5f);
		Assert.Equal("エラー：再起動してください", Find<TextMesh>("LoadingText").text);
		Assert.True(Shows("downloadMenu"));
		// The flag is read with a default of 1, so a key left unset would fail this assert just as
		// a 1 would.
		Assert.Equal(0, PlayerPrefs.GetInt("ISDOWNLOAD", 1));
	}
}
