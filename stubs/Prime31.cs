// Stand-in for Prime31's Play Game Services and Google billing plug-ins: no Google account and no store.
// Sign-in answers at once; screens are printed; snapshots and achievements are kept in memory;
// a purchase answers unpaid unless a test's own call says the next one is paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class GPGSnapshotMetadata
	{
		public string name;
	}

	public class GPGSnapshot
	{
		public byte[] snapshotData;
	}

	public enum GPGSnapshotConflictPolicy { MostRecentlyModified }

	public static class GPGManager
	{
		public static Action<string> authenticationSucceededEvent;
		public static Action<string> authenticationFailedEvent;
		public static Action<GPGSnapshotMetadata> snapshotListUserSelectedSnapshotEvent;
		public static Action snapshotListUserRequestedNewSnapshotEvent;
		public static Action<GPGSnapshot> loadSnapshotSucceededEvent;
	}

	public static class PlayGameServices
	{
		internal static bool signedIn, refuseSignIn;
		public static string shown;
		public static List<string> unlockedAchievements = new List<string> ();
		public static Dictionary<string, byte[]> snapshots = new Dictionary<string, byte[]> ();

		public static void authenticate ()
		{
			signedIn = !refuseSignIn;
			if (signedIn)
				GPGManager.authenticationSucceededEvent?.Invoke ("player");
			else
				GPGManager.authenticationFailedEvent?.Invoke ("sign-in refused");
		}

		public static bool isSignedIn ()
		{
			return signedIn;
		}

		static void Show (string screen)
		{
			shown = screen;
			Debug.Log ("Play Games shows " + screen);
		}

		public static void showLeaderboard (string leaderboardId)
		{
			Show ("leaderboard " + leaderboardId);
		}

		public static void showAchievements ()
		{
			Show ("achievements");
		}

		/// <summary>
		/// Only the title is used here; the plug-in opens the Play Games saved-games picker, where
		/// the count and the add and delete flags take effect.
		/// </summary>
		public static void showSnapshotList (int maxSavedGamesToShow, string title, bool allowAddButton, bool allowDelete)
		{
			Show ("snapshot list " + title);
		}

		public static void unlockAchievement (string achievementId, bool showsCompletionNotification)
		{
			unlockedAchievements.Add (achievementId);
		}

		/// <summary>
		/// createIfMissing, description and conflictPolicy are ignored here, so a save always
		/// replaces the stored bytes; Play Games applies them when it writes.
		/// </summary>
		public static void saveSnapshot (string snapshotName, bool createIfMissing, byte[] data, string description, GPGSnapshotConflictPolicy conflictPolicy)
		{
			snapshots [snapshotName] = data;
		}

		public static void loadSnapshot (string snapshotName)
		{
			if (snapshots.ContainsKey (snapshotName))
				GPGManager.loadSnapshotSucceededEvent?.Invoke (new GPGSnapshot { snapshotData = snapshots [snapshotName] });
			else
				Debug.Log ("Play Games has no snapshot " + snapshotName);
		}
	}

	public static class Utils
	{
		public static void logObject (object obj)
		{
			Debug.Log (obj);
		}
	}

	public class GooglePurchase
	{
		public string productId;
	}

	public static class GoogleIABManager
	{
		public static Action<GooglePurchase> purchaseSucceededEvent;
		public static Action<string, int> purchaseFailedEvent;
	}

	public static class GoogleIAB
	{
		internal static bool nextPurchasePaid;

		public static void purchaseProduct (string sku)
		{
			bool paid = nextPurchasePaid;
			nextPurchasePaid = false;
			Debug.Log ("Billing: " + sku + (paid ? " paid" : " not paid"));
			if (paid)
				GoogleIABManager.purchaseSucceededEvent?.Invoke (new GooglePurchase { productId = sku });
			else
				GoogleIABManager.purchaseFailedEvent?.Invoke ("not paid", 1);
		}
	}
}
