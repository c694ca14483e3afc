using UnityEngine;

/// <summary>
/// セーブすることができます。
/// </summary>
public interface	ISaveLoad
{
	///
	/// リロードするか
	///
	void load(SaveData iSaveData);

	///
	/// セーブするか
	///
	void save(SaveData iSaveData);

};
