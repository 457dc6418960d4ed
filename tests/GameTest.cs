using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts afresh: its own save folder, a fixed seed, and the scene as the example builds it.
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	protected string save = Directory.CreateTempSubdirectory().FullName;

	protected void Start(bool teste = false, int width = 1280, string saved = "")
	{
		Application.persistentDataPath = save;
		foreach (string[] p in saved.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => s.Split('=')))
			PreviewLabs.PlayerPrefs.SetInt(p[0], int.Parse(p[1]));
		UnityEngine.Random.InitState(1);
		FB.IsLoggedIn = false;
		Advertisement.isInitialized = false;
		Console.SetOut(output);
		GameScene.Build(width, teste);
		Do("wait 0.1");
	}

	// A new start on what was saved: the file moves to a new folder, so that it is read afresh.
	protected void Restart()
	{
		string next = Directory.CreateTempSubdirectory().FullName;
		File.Copy(Path.Combine(save, "PlayerPrefs.txt"), Path.Combine(next, "PlayerPrefs.txt"));
		Directory.Delete(save, true);
		save = next;
		Start();
	}

	public void Dispose()
	{
		Directory.Delete(save, true);
	}

	protected static void Do(params string[] commands)
	{
		foreach (string c in commands) GameScene.Command(c);
	}

	protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	protected static string Label(string name) => Find<Text>(name).text;
	protected static MenuManipulator Menu => Find<MenuManipulator>("Main Camera");
	protected static scoreScript Score => Find<scoreScript>("score");
	protected static gerenciadorFoffy Manager => Find<gerenciadorFoffy>("gerenciador");
	protected static unityad Ad => Find<unityad>("anuncio");
	protected static foffy[] Balloons => Object.FindObjectsOfType<foffy>();

	protected static GameObject Spawn(int kind, float x, float y = -6.5f)
	{
		GameObject g = Object.Instantiate(Manager.listaFoffy[kind]);
		g.transform.position = new Vector3(x, y);
		return g;
	}

	// Level 2 with every balloon left to get away.
	protected static void Fail()
	{
		Do("click nivel2");
		WaitUntil(() => Score.foffysDestruidos == Menu.balloonsCuantity);
		Do("wait 0.1");
	}

	protected static void Tap(GameObject g)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(g.transform.position);
		Do($"click {p.x} {p.y}");
	}

	// Taps each balloon that can be hit, low on the screen, as it comes, until done.
	protected static void PopUntil(Func<bool> done) => WaitUntil(done, true);

	// Runs frames until done; with pop, taps the balloons as they come instead of letting them get away.
	protected static void WaitUntil(Func<bool> done, bool pop = false)
	{
		for (int n = 0; !done(); n++)
		{
			Assert.True(n < 3000, "never done");
			foffy f = pop ? Balloons.FirstOrDefault(b => b.collider.enabled && b.transform.position.y > -6 && b.transform.position.y < 1.5f) : null;
			if (f != null) Tap(f.gameObject);
			else Do("wait 0.1");
		}
	}
}
