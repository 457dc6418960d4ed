// Stand-in for Facebook's SDK (a sign-in service, not rebuilt): Login signs in at once; Feed and
// AppRequest print what was posted or asked, and answer with an error while nobody is signed in.
using UnityEngine;

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public string Error;
	public string Text;
}

public static class FB
{
	public static bool IsLoggedIn;

	public static void Login(string scope, FacebookDelegate callback = null)
	{
		IsLoggedIn = true;
		Debug.Log("facebook: signed in (" + scope + ")");
		callback?.Invoke(new FBResult { Text = "signed in" });
	}

	public static void Feed(string linkName, FacebookDelegate callback = null) => Answer("posted \"" + linkName + "\"", callback);

	public static void AppRequest(string message, FacebookDelegate callback = null) => Answer("asked friends \"" + message + "\"", callback);

	static void Answer(string done, FacebookDelegate callback)
	{
		FBResult result = IsLoggedIn ? new FBResult { Text = done } : new FBResult { Error = "not signed in" };
		Debug.Log("facebook: " + (result.Error ?? result.Text));
		callback?.Invoke(result);
	}
}

// Only so that testeFace's import compiles; nothing in it is called.
namespace Facebook.MiniJSON
{
}
