/*
 * Fills an object's public array field named List from XML by reflection. Every Element tag
 * becomes one new array item, and each child tag sets the item's public field of the same name.
 */
using UnityEngine;
using System;
using System.Xml;
using System.ComponentModel;
using System.Reflection;

public static class XMLUtility {
//-----------------------------
// Public
//-----------------------------
	public static void Import(object iObject, string iXML) {
		XmlDocument document = new XmlDocument();
		document.XmlResolver = null;
		document.LoadXml(iXML);

		XmlNodeList nodeList = document.GetElementsByTagName("Element");
		FieldInfo listField		= iObject.GetType().GetField("List");
		Type	type			= listField.FieldType.GetElementType();
		Array	array			= Array.CreateInstance(type, nodeList.Count);
		listField.SetValue(iObject, array);
		// Example: <Element><id>3</id><name>x</name></Element>, with an item type holding int id
		// and string name, gives id = 3 and name "x". Item types need a parameterless constructor.
		for(int elementIndex = 0; elementIndex < nodeList.Count; elementIndex++) {
			object	childInstance	= Activator.CreateInstance(type);
			foreach(XmlNode node in nodeList[elementIndex]) {
				Type childFieldType	= type.GetField(node.Name).FieldType;
				object	childValue	= createObject(childFieldType, node);
				FieldInfo fid		= childInstance.GetType().GetField(node.Name);
				fid.SetValue(childInstance, childValue);
			}
			array.SetValue(childInstance, elementIndex);
		}
		document = null;
	}
	private static object createObject(Type iType, XmlNode iNode) {
		object retValue = null;
		// Primitives are converted from the tag text, and empty text gives null; strings are taken
		// as they are; any other field type gets null.
		if(iType.IsPrimitive) {
			if(iNode.InnerText != string.Empty) {
				retValue = TypeDescriptor.GetConverter(iType).ConvertFrom(iNode.InnerText);
			}
		} else if(iType == typeof(string)) {
			retValue = iNode.InnerText;
		}
		return retValue;
	}
}
