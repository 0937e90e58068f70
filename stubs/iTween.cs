// Small replacement for the iTween tweening script: each tween applies its end value at once.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween
{
	public enum EaseType { linear }
	public enum LoopType { pingPong }

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	/// <summary>
	/// Sets only localPosition.x and ignores all other keys; iTween also reads y, z and position.
	/// </summary>
	public static void MoveTo (GameObject target, Hashtable args)
	{
		Vector3 position = target.transform.localPosition;
		position.x = Convert.ToSingle (args ["x"]);
		target.transform.localPosition = position;
	}

	public static void FadeTo (GameObject target, Hashtable args)
	{
		Image image = target.GetComponent<Image> ();
		Color color = image.color;
		color.a = Convert.ToSingle (args ["alpha"]);
		image.color = color;
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Vector3 scale = target.transform.localScale;
		scale.x = Convert.ToSingle (args ["x"]);
		scale.y = Convert.ToSingle (args ["y"]);
		target.transform.localScale = scale;
	}
}
