// Stand-in for Prime31's Facebook plug-in (FacebookBinding, FacebookManager, Facebook): the service is not
// rebuilt; a login opens a session, posts are recorded and answered as done.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class FacebookManager
{
	static FacebookManager() { Engine.ResetStatics += () => { sessionOpenedEvent = null; loginFailedEvent = dialogFailedEvent = null; }; }
	public static event Action sessionOpenedEvent;
	public static event Action<string> loginFailedEvent;
	public static event Action<string> dialogFailedEvent;
	internal static void Opened() { sessionOpenedEvent?.Invoke(); }
	internal static void Failed(string e) { loginFailedEvent?.Invoke(e); dialogFailedEvent?.Invoke(e); }
}

public static class FacebookBinding
{
	public static bool initialized, session;
	static FacebookBinding() { Engine.ResetStatics += () => { initialized = session = false; }; }
	public static void init() { initialized = true; }
	public static bool isSessionValid() { return session; }
	/// <summary>
	/// Every login succeeds here: the permissions are ignored, the session opens at once and
	/// sessionOpenedEvent is raised next frame. The real Facebook login can be refused or can fail,
	/// which raises loginFailedEvent.
	/// </summary>
	public static void loginWithReadPermissions(string[] permissions)
	{
		session = true;
		Engine.Later(FacebookManager.Opened);
	}
}

public class Facebook
{
	public static Facebook instance = new Facebook();
	/// <summary>What was posted: "image: caption" or "link: message".</summary>
	public List<string> posts = new List<string>();

	public void postImage(byte[] image, string message, Action<string, object> completionHandler)
	{
		if (!FacebookBinding.session) { Engine.Later(() => completionHandler?.Invoke("no session", null)); return; }
		posts.Add("image: " + message);
		Debug.Log("Facebook: posted image \"" + message + "\"");
		Engine.Later(() => completionHandler?.Invoke(null, "posted"));
	}

	public void postMessageWithLinkAndLinkToImage(string message, string link, string linkName, string linkToImage, string caption, Action<string, object> completionHandler)
	{
		if (!FacebookBinding.session) { Engine.Later(() => completionHandler?.Invoke("no session", null)); return; }
		posts.Add("link: " + message);
		Debug.Log("Facebook: posted \"" + message + "\" " + link);
		Engine.Later(() => completionHandler?.Invoke(null, "posted"));
	}
}
