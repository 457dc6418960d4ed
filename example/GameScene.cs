// The host's part, as Unity would do it: builds the game's scene with the values the editor set,
// runs frames, turns commands into pointer input and prints what would be on screen.
// Blank textures and clips, named after what they show or sound, stand in for the art.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class GameScene
{
	static Vector3 pointer;
	static bool held;

	// Runs LoadScene (both of its levels are this scene), then builds the game's scene, or with teste the
	// scene of the touch tests.
	public static void Build(int width, bool teste)
	{
		Screen.currentResolution = new Resolution { width = width, height = width * 2 / 3 };
		Engine.Reset();
		new GameObject("LoadScene").AddComponent<LoadScene>();
		Engine.Loaded();
		Engine.Reset();
		GameObject cam = Make("Main Camera", 0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		if (teste)
		{
			Add<teate2>(Solid("teate2", -3, 0, 0, 0.5f));
			Add<testeBalao>(Solid("testeBalao", 0, -3, 0, 0.5f));
			// Nearer the camera, so that the other two, following the pointer, do not cover it.
			Add<testeClickHoud>(Solid("testeClickHoud", 3, 0, -1, 0.5f));
		}
		else
		{
			BuildGame(cam);
		}
		Engine.Loaded();
	}

	static void BuildGame(GameObject cam)
	{
		MenuManipulator menu = Add<MenuManipulator>(cam);
		SoundManager sound = Add<SoundManager>(cam);
		sound.channelCount = 8;
		sound.clips = Enumerable.Range(0, 32).Select(i => new AudioClip { length = 1, name = i switch {
			>= 2 and <= 5 => "pop" + i,
			>= 6 and <= 18 => "voz" + i,
			21 => "moedas",
			>= 24 and <= 26 => "fanfarra" + i,
			27 => "nivelConcluido",
			30 => "nivelFalhou",
			31 => "bomba",
			_ => "som" + i } }).ToList();
		cam.AddComponent<Animation>();

		// The score screen, the level buttons with their locks and stars.
		GameObject placar = Make("score");
		placar.tag = "Score";
		scoreScript score = Add<scoreScript>(placar);
		Labels(score, "nivelB nivelV recordeB recordeV");
		score.scoreNivels = Tex("scoreNivels");
		score.scoreInsane = Tex("scoreInsane");
		score.TxtProxNivel = Tex("proxNivel");
		Fill(score, "nivelConcl nRecorde insaneCadeado posMelhorScore novoMelhorScore fogos", n => Make(n));
		score.nivelConcl.AddComponent<Animation>();
		score.nRecorde.AddComponent<Animation>();
		score.telaScore = Make("telaScore", 0, 0, -0.5f);
		score.telaScore.AddComponent<Renderer>();
		score.telaScore.SetActive(false);
		score.botoesScore = Make("botoesScore");
		score.botoesScore.SetActive(false);
		score.proxNivel = Button("proxNivel", "proxNivel", 0, 1.4f, -1);
		score.proxNivel.transform.parent = score.botoesScore.transform;
		score.proxNivel.renderer.enabled = false;
		score.proxNivel.collider.enabled = false;
		score.objetosScore = Enumerable.Range(1, 3).Select(k => Engine.Prefab(Picture("estrela" + k, 0, 0))).ToList();
		score.posicoes = Enumerable.Range(1, 3).Select(k => Make("posEstrela" + k, k - 2, 0.5f).transform).ToList();
		score.listaMelhores = Enumerable.Repeat(0, 46).ToList();
		List<Texture2D> estrelas = Texs("0estrelas", "1estrela", "2estrelas", "3estrelas");
		for (int i = 0; i < 46; i++)
		{
			float x = -6.3f + i % 15 * 0.9f, y = 4.3f - i / 15 * 0.7f;
			// Lock 45, survivor's slot, covers no button.
			if (i < 45)
			{
				Button("nivel" + i, "nivel", x, y).GetComponent<IdBotoes>().idLevel = i;
				Stars stars = Add<Stars>(Picture("estrelas" + i, x, y - 0.3f));
				stars.texturas = estrelas;
				score.estrelasObj.Add(stars.gameObject);
			}
			score.cadeadosObjts.Add(Solid("cadeado" + i, x, y, 0.5f, 0.3f));
		}

		// The spawner below the screen, its balloons in the order its Update spawns them.
		GameObject ger = Make("gerenciador", 0, -7);
		ger.tag = "manager";
		gerenciadorFoffy manager = Add<gerenciadorFoffy>(ger);
		string[] kinds = { "roxo", "verde", "rosa", "amarelo", "bomba", "conversor", "pega", "charada", "seeker", "seeker", "conversor", "amarelo", "verde" };
		manager.listaFoffy = kinds.Select((kind, i) => Balloon(i > 10 ? kind + "Tuto" : kind, kind)).ToList();
		GameObject particula = Picture("particula", 0, 0);
		Add<Destroyer>(particula).timer = 3;
		manager.foffyParticula = Engine.Prefab(particula);
		manager.particulas = Texs("particulaRosa", "particulaVerde", "particulaRoxo", "particulaAmarelo");

		// Faces change as balloons pass this.
		GameObject gatilho = Make("gatilho", 0, -1);
		gatilho.layer = 2;
		Collider area = gatilho.AddComponent<Collider>();
		area.isTrigger = true;
		area.radius = 4;

		// Balloons that get away: one large sphere, its lower edge at y = 6.9, just above the top of the screen (6.67),
		// so flat across the screen's width that every balloon enters it before its centre leaves the screen.
		GameObject fuga = Make("fuga", 0, 1006.9f);
		Add<fugaFoffy>(fuga);
		Collider teto = fuga.AddComponent<Collider>();
		teto.isTrigger = true;
		teto.radius = 1000;

		GameObject painel = Make("hud");
		newUiHud hud = Add<newUiHud>(painel);
		hud.scoreObjeto = placar;
		hud.foffyGerenciador = ger;
		Labels(hud, "scoreB scoreP metaB metaP foffysB foffysP melhorB melhorP highV highB survivorP survivorB estrela1B estrela1S estrela2B estrela2S estrela3B estrela3S");
		Fill(hud, "ObjEst01 ObjEst02 ObjEst03 fnd_Foffys fnd_Estrelas", n => Make(n));
		Fill(hud, "metaSlider comboSlider", n => Make(n).AddComponent<Slider>());
		Fill(hud, "sptRoxo sptRosa sptAmarelo sptVerde", n => Make(n).AddComponent<RectTransform>());
		hud.sliderAnim = hud.metaSlider.gameObject.AddComponent<Animator>();
		Add<mostraSlider>(hud.metaSlider.gameObject);
		hud.comboAnim = hud.comboSlider.gameObject.AddComponent<Animator>();
		hud.star01Anim = hud.ObjEst01.AddComponent<Animator>();
		hud.star02Anim = hud.ObjEst02.AddComponent<Animator>();
		hud.star03Anim = hud.ObjEst03.AddComponent<Animator>();

		unityad ad = Add<unityad>(Make("anuncio"));
		ad.foffyManager = manager;
		ad.hudManager = hud;
		ad.scoreManager = score;
		ad.menuManager = menu;
		Fill(ad, "menuConti menuConvi", n => Make(n));
		Labels(ad, "vidasTotal vidasAUsar");

		// The language screen, moved away once the intro ends.
		GameObject tela = Picture("telaIdioma", 0, 0, -0.5f);
		fadeOut fade = Add<fadeOut>(tela);
		AudioSource musica = tela.GetComponent<AudioSource>();
		musica.clip = new AudioClip { name = "musica", length = 60 };
		musica.loop = true;
		fade.inicioMaterial = tela.renderer.material;
		fade.brasilBto = Button("brasilBto", "idPort", -2, 0, -1);
		fade.brasilMaterial = fade.brasilBto.renderer.material;
		fade.euaBto = Button("euaBto", "idIngles", 2, 0, -1);
		fade.euaMaterial = fade.euaBto.renderer.material;
		fade.portText = Label("portText", "Português").gameObject;
		fade.inglesText = Label("inglesText", "English").gameObject;
		fade.logoYs = Picture("logoYs", 0, 2, -0.6f);
		fade.dorneRenMaterial = fade.logoYs.renderer.material;
		fade.FadeOutMaterial = Picture("fade", 0, 0, -0.7f).renderer.material;
		fade.posLogo = Make("posLogo", 0, 20);
		gerenciaTxtIdioma titulo = Add<gerenciaTxtIdioma>(Picture("titulo", 0, 3, -0.6f));
		titulo.port = Tex("tituloPort");
		titulo.ingl = Tex("tituloIngles");

		GameObject facebook = Make("facebook");
		testeFace botoesFace = Add<testeFace>(facebook);
		botoesFace.chamaFace = Add<foffyFace>(facebook);
		botoesFace.chamaFace.anuncio = ad;
		Button("loginFace", "loginFace", -1.8f, 2.2f);
		Button("PostFace", "PostFace", -0.9f, 2.2f);
		Button("ConvidaFace", "ConvidaFace", 0, 2.2f);
		Button("survivor", "survivor", -4.5f, 2.2f);
		Button("pausa", "pausa", -3.6f, 2.2f);
		Button("som", "som", -2.7f, 2.2f);
	}

	static GameObject Balloon(string name, string kind)
	{
		GameObject g = Solid(name, 0, -7, 0, 0.5f);
		g.layer = 9;
		foffy f = Add<foffy>(g);
		f.idFoffy = kind;
		f.foffyRosa = Tex("rosa");
		f.foffyVerde = Tex("verde");
		f.foffyRoxo = Tex("roxo");
		f.foffyAmarelo = Tex("amarelo");
		Add<MakeSound>(g);
		GameObject face = Picture("face", 0, -7, -0.1f);
		face.transform.parent = g.transform;
		Add<FaceManager>(face).facesList = Texs("rosto0", "rosto1", "rosto2", "rosto3", "rosto4", "rosto5");
		if (kind == "conversor") Add<Converter>(g).foffyTxt = Texs("rosa", "roxo", "verde", "amarelo");
		if (name.EndsWith("Tuto"))
		{
			Add<foffyTuto>(g).idFoffy = kind;
			g.AddComponent<Animator>();
		}
		return Engine.Prefab(g);
	}

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static GameObject Picture(string name, float x, float y, float z = 0)
	{
		GameObject g = Make(name, x, y, z);
		g.AddComponent<Renderer>().material.mainTexture = Tex(name);
		return g;
	}

	static GameObject Solid(string name, float x, float y, float z, float radius)
	{
		GameObject g = Picture(name, x, y, z);
		g.AddComponent<Collider>().radius = radius;
		return g;
	}

	// Behind the balloons' plane (z = 0) unless nearer the camera is asked for, so that a tap on a balloon in front pops it.
	static GameObject Button(string name, string id, float x, float y, float z = 1)
	{
		GameObject g = Solid(name, x, y, z, 0.3f);
		g.AddComponent<IdBotoes>().id = id;
		return g;
	}

	static Text Label(string name, string text = "")
	{
		Text t = Make(name).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Texture2D Tex(string name) => new Texture2D { name = name };

	static List<Texture2D> Texs(params string[] names) => names.Select(Tex).ToList();

	// As Unity's scene reader leaves them, a script's public lists start empty.
	static T Add<T>(GameObject g) where T : Component
	{
		T c = g.AddComponent<T>();
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType.IsGenericType && f.GetValue(c) == null))
			f.SetValue(c, Activator.CreateInstance(f.FieldType));
		return c;
	}

	// Sets each named field of a script to a new object of that name.
	static void Fill(Component script, string names, Func<string, object> make)
	{
		foreach (string n in names.Split(' ')) script.GetType().GetField(n).SetValue(script, make(n));
	}

	static void Labels(Component script, string names) => Fill(script, names, n => Label(n));

	// One line of input: wait S, click NAME|X Y, down NAME|X Y, move NAME|X Y, up, press NAME METHOD, show [PREFIX].
	public static void Command(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault())
		{
			case null:
				break;
			case "wait":
				for (int n = (int)Math.Round(float.Parse(w[1]) * 30); n > 0; n--) Engine.Frame(pointer, held);
				break;
			case "click":
				if (Point(w))
				{
					Step(true);
					Step(false);
				}
				break;
			case "down":
			case "move":
				if (Point(w)) Step(true);
				break;
			case "up":
				Step(false);
				break;
			case "press":
				Find(w[1])?.SendMessage(w[2]);
				break;
			case "show":
				Show(w.Length > 1 ? w[1] : "");
				break;
			default:
				Console.WriteLine("commands: wait S, click NAME|X Y, down NAME|X Y, move NAME|X Y, up, press NAME METHOD, show [PREFIX]");
				break;
		}
	}

	static void Step(bool down)
	{
		held = down;
		Engine.Frame(pointer, held);
	}

	static bool Point(string[] w)
	{
		if (w.Length > 2)
		{
			pointer = new Vector3(float.Parse(w[1]), float.Parse(w[2]));
			return true;
		}
		GameObject g = Find(w[1]);
		if (g != null) pointer = Camera.main.WorldToScreenPoint(g.transform.position);
		return g != null;
	}

	static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null) Console.WriteLine("nothing named " + name);
		return g;
	}

	static void Show(string prefix)
	{
		foreach (GameObject g in Object.FindObjectsOfType<GameObject>().Where(g => g.name.StartsWith(prefix)))
		{
			string line = g.name + " " + g.transform.position;
			Renderer r = g.renderer;
			if (r != null && r.enabled)
				line += " " + r.material.mainTexture + (!r.material.color.Equals(Color.white) ? " " + r.material.color : "");
			Text text = g.GetComponent<Text>();
			if (text != null && text.text != "") line += " \"" + text.text + "\"";
			Slider slider = g.GetComponent<Slider>();
			if (slider != null) line += " " + slider.value + "/" + slider.maxValue;
			Animation animation = g.animation;
			if (animation != null && animation.current != null) line += " playing " + animation.current;
			Animator animator = g.GetComponent<Animator>();
			if (animator != null) line += string.Concat(animator.bools.Where(p => p.Value).Select(p => " " + p.Key));
			Console.WriteLine(line);
		}
	}
}
