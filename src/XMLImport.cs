/*
 * A component that holds an XML asset; its Import and Export both return true without reading it.
 */
using UnityEngine;

public class XMLImport : MonoBehaviour, IXMLImport {
//------------------------
// Public
//------------------------
	public	TextAsset	XML;

	public bool Import() {
		return true;
	}
	
	public bool Export() {
		return true;
	}
}
