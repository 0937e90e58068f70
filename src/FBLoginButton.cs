/*
 * Shares the store link on Facebook when extClick gets "shareOnly"; any other action does nothing,
 * and Awake sets Obj.
 */
using System;
using UnityEngine;
using Facebook.Unity;

public class FBLoginButton : MonoBehaviour
{
	public static FBLoginButton Obj;
	public string _StoreLink = "https://play.google.com/store/apps/details?id=com.mellelix.indianhilltraindriving";

	void Awake ()
	{
		Obj = this;
	}

	public void extClick (string _action)
	{
		if (_action == "shareOnly")
			FB.ShareLink (new Uri (_StoreLink));
	}
}
