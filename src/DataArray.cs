/*
 * Keeps a fixed number of slots as parallel arrays that share one index: image bytes, a status
 * code, url, path, directory name, file name and size. Every slot starts cleared. Assigning an
 * image marks the slot's status as 1, and clear resets it to status 0 with empty strings, a null
 * image and size 0.
 */
using UnityEngine;

[System.Serializable]
public class DataArray
{
	private byte[][] image;
	private int[] stats;
	private string[] url;
	private string[] path;
	private string[] dirName;
	private string[] fileName;
	private long[] size;
	public int Count;

	public DataArray (int cnt)
	{
		image = new byte[cnt][];
		stats = new int[cnt];
		url = new string[cnt];
		path = new string[cnt];
		dirName = new string[cnt];
		fileName = new string[cnt];
		size = new long[cnt];
		Count = cnt;
		for (int i = 0; i < cnt; i++) {
			clear (i);
		}
	}

	/// <summary>
	/// Assigning through the indexer sets the slot's status to 1, even when the value is null.
	/// </summary>
	public byte[] this [int i] {
		get {
			return image [i];
		}
		set {
			image [i] = value;
			stats [i] = 1;
		}
	}

	public void clear (int i)
	{
		image [i] = null;
		stats [i] = 0;
		url [i] = string.Empty;
		path [i] = string.Empty;
		dirName [i] = string.Empty;
		fileName [i] = string.Empty;
		size [i] = 0;
	}

	public int getStats (int i)
	{
		return stats [i];
	}

	/// <summary>
	/// The file name is derived only from a non-empty url, e.g. "img/photo01.png" gives
	/// "photo01.png". A null or empty url leaves the previous file name in place.
	/// </summary>
	public void setUrl (int i, string val)
	{
		url [i] = val;
		if (val != null && val != string.Empty) {
			fileName [i] = System.IO.Path.GetFileName (val);
		}
	}

	public string getUrl (int i)
	{
		return url [i];
	}

	public string getFileName (int i)
	{
		return fileName [i];
	}

	public void setPath (int i, string val)
	{
		path [i] = val;
	}

	public string getPath (int i)
	{
		return path [i];
	}

	public void setSize (int i, long val)
	{
		size [i] = val;
	}

	public long getSize (int i)
	{
		return size [i];
	}

	/// <summary>
	/// Null or empty names are ignored, so the slot keeps its previous directory name.
	/// </summary>
	public void setDirName (int i, string val)
	{
		if (val != null && val != string.Empty) {
			dirName [i] = val;
		}
	}

	public string getDirName (int i)
	{
		return dirName [i];
	}
}
