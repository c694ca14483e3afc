/*
 * Small helpers the builders share: an object, a blank placeholder picture, a tappable button, a
 * text. Art is a blank placeholder: a SpriteRenderer with an empty Sprite named after the object.
 */
using UnityEngine;

public static class Parts
{
	public static GameObject Obj(string iName, Transform iParent = null, float iX = 0f, float iY = 0f, float iZ = 0f)
	{
		return Engine.Make(iName, iParent, iX, iY, iZ);
	}

	public static GameObject Art(string iName, Transform iParent = null, float iX = 0f, float iY = 0f, float iZ = 0f)
	{
		GameObject tObject = Obj(iName, iParent, iX, iY, iZ);
		tObject.AddComponent<SpriteRenderer>().sprite = Engine.Sprite(iName);
		return tObject;
	}

	/// <summary>A picture with a box collider and the given tap behaviour.</summary>
	public static T Button<T>(string iName, Transform iParent, float iX, float iY, float iWidth, float iHeight, float iZ = -1f) where T : Component
	{
		GameObject tObject = Art(iName, iParent, iX, iY, iZ);
		Engine.Box(tObject, iWidth, iHeight);
		return tObject.AddComponent<T>();
	}

	/// <summary>A picture that only stops taps from reaching what lies behind it.</summary>
	public static GameObject Panel(string iName, Transform iParent, float iX, float iY, float iWidth, float iHeight, float iZ = -1f)
	{
		GameObject tObject = Art(iName, iParent, iX, iY, iZ);
		Engine.Box(tObject, iWidth, iHeight);
		return tObject;
	}

	public static TextMesh Text(string iName, Transform iParent, float iX, float iY, string iText, float iZ = -1f)
	{
		TextMesh tText = Obj(iName, iParent, iX, iY, iZ).AddComponent<TextMesh>();
		tText.text = iText;
		Engine.TextSize(tText, 28f);
		return tText;
	}
}
