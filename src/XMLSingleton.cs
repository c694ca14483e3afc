/*
 * Singleton base whose Import fills its own public List array from the assigned XML asset through
 * XMLUtility.Import; Export always returns false.
 */
using UnityEngine;


public abstract class XMLSingleton<T> : SingletonMonoBehaviour<T> ,IXMLImport where T : XMLSingleton<T> {
//------------------------
// Public
//------------------------
	public	TextAsset	XML;

	public bool Import() {
		XMLUtility.Import(this, XML.text);
		return true;
	}
	
	public bool Export() {
		return false;
	}
}
