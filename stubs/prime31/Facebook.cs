// Stand-in for the prime31 Facebook plug-in for Android (FacebookAndroid, Facebook, ResultLogger), with the
// game's own additions (gFBLoginStatus, gRLStr, gRLCount). Facebook is a sign-in service and is not rebuilt:
// this one has a local account, answers as the plug-in's events would (on a later frame, through the same
// handlers and status codes) and keeps what was posted where a test can read it back.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FacebookAndroid
{
	public static int gFBLoginStatus;

	public static void init(string appId) { }

	// The login event: 2 = signed in, -1 = failed (no local account)
	public static void loginWithRequestedPermissions(string[] permissions)
	{
		Engine.Later(() => gFBLoginStatus = Facebook.localId != null ? 2 : -1);
	}

	public static void logout() { }
}

public class Facebook
{
	public static Facebook instance { get; } = new Facebook();

	// The local account: no id means nobody can sign in
	public static string localId = "100004210571357";
	public static string localName = "Macau Player";
	public static string[][] localFriends = { new[] { "100001032886722", "Chan Tai Man" }, new[] { "100002718349105", "Wong Siu Ming" } };

	// What was posted last
	public static string postedMessage;
	public static byte[] postedImage;

	static void Answer(Action<string, object> lHandler, Func<object> lResult)
	{
		Engine.Later(() => lHandler(localId == null ? "not signed in" : null, localId == null ? null : lResult()));
	}

	public void postImage(byte[] image, string message, Action<string, object> completionHandler)
	{
		Answer(completionHandler, () => { postedMessage = message; postedImage = image; return new Dictionary<string, object> { { "id", localId + "_1" } }; });
	}

	public void graphRequest(string graphPath, Action<string, object> completionHandler)
	{
		Answer(completionHandler, () => new Dictionary<string, object> { { "id", localId }, { "name", localName } });
	}

	public void getFriends(Action<string, object> completionHandler)
	{
		Answer(completionHandler, () =>
		{
			List<object> lData = new List<object>();
			foreach (string[] lFriend in localFriends) lData.Add(new Dictionary<string, object> { { "id", lFriend[0] }, { "name", lFriend[1] } });
			return new Dictionary<string, object> { { "data", lData } };
		});
	}
}

public class ResultLogger
{
	public static string gRLStr;
	public static long gRLCount;

	// Flattens a graph result into "key~value~" pairs (~ is RunV.gSep) and counts the list items
	public static void logObject(object result)
	{
		gRLStr = "";
		gRLCount = 0;
		Add(result);
	}

	static void Add(object lNode)
	{
		if (lNode is IDictionary<string, object>)
		{
			foreach (KeyValuePair<string, object> lPair in (IDictionary<string, object>)lNode)
			{
				if (lPair.Value is IDictionary<string, object> || lPair.Value is IList<object>) Add(lPair.Value);
				else gRLStr += lPair.Key + "~" + lPair.Value + "~";
			}
		}
		else if (lNode is IList<object>)
		{
			foreach (object lItem in (IList<object>)lNode)
			{
				gRLCount++;
				Add(lItem);
			}
		}
	}
}
