// Stand-in for the Facebook SDK: nothing is posted; a shared link is printed and kept.
using System;
using UnityEngine;

namespace Facebook.Unity
{
	public static class FB
	{
		public static Uri sharedLink;

		public static void ShareLink (Uri contentURL)
		{
			sharedLink = contentURL;
			Debug.Log ("Facebook shares " + contentURL);
		}
	}
}
