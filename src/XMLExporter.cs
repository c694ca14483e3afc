/*
 * Export takes an object and an XML string and returns at once, leaving both untouched.
 */
using UnityEngine;

public static class XMLExporter {
//-----------------------------
// Public
//-----------------------------
	public static void Export(object iObject, string iXML) {
		return;
	}
}
