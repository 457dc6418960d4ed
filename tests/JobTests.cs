/*
 * Each test calls Start from GameTest, sometimes with saved PlayerPrefs entries such as
 * destroyer=2, then drives the scene with text commands (click, press, wait, down, move, up)
 * through Do and reads back object state, labels and the captured console output. PopUntil and
 * WaitUntil run frames until a condition holds, tapping low balloons when asked, and fail after
 * 3000 steps. The log assertions rely on Start sending Console to output before the scene is
 * built. Restart copies only PlayerPrefs.txt to a fresh folder, so assertions after it check what
 * was saved.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// One test for each job of the game, driven as a player would.
public class JobTests : GameTest
{
	[Fact]
	public void LanguageChoiceAndIntro()
	{
		Start();
		Do("click euaBto", "wait 1.5");
		Assert.Equal(MenuManipulator.StatusIdioma.Ingles, Menu.idiomaStatus);
		Assert.Null(GameObject.Find("euaBto"));
		Assert.Null(GameObject.Find("portText"));
		Assert.Equal("tituloIngles", Find<Renderer>("titulo").material.mainTexture.name);
		// A further 8 seconds, 9.5 in all, is when the musica log line, the removal of logoYs and
		// telaIdioma at y 20 are expected.
		Do("wait 8");
		Assert.Contains("sound: musica", output.ToString());
		Assert.Null(GameObject.Find("logoYs"));
		Assert.Equal(20, GameObject.Find("telaIdioma").transform.position.y);
	}

	/// <summary>
	/// 960 is Camera.pixelWidth; the cases sit on either side of it, so a width equal to it loads
	/// level 0 and one pixel more loads level 1.
	/// </summary>
	[Theory]
	[InlineData(960, 0)]
	[InlineData(961, 1)]
	public void ResolutionLoader(int width, int scene)
	{
		Start(width: width);
		Assert.Equal(scene, Application.loadedLevel);
		Assert.Contains("LoadLevel " + scene, output.ToString());
	}

	[Fact]
	public void MenuBalloons()
	{
		Start();
		Do("wait 12.5");
		// After 12.5 seconds on the menu eight balloons are expected; entries from the seventh on
		// must have no Tuto name, and the first seven accelerate between 0.4 and 0.74, or up to
		// 4.04 for conversor and pega.
		Assert.Equal(8, Manager.todosFoffy.Count);
		Assert.All(Manager.todosFoffy.Skip(6), g => Assert.DoesNotContain("Tuto", g.name));
		Assert.All(Manager.todosFoffy.Take(7).Select(g => g.GetComponent<foffy>()), b => Assert.InRange(b.aceleracao, 0.4f, b.idFoffy is "conversor" or "pega" ? 4.04f : 0.74f));
	}

	[Fact]
	public void LevelPlay()
	{
		Start(saved: "destroyer=2");
		Do("click nivel2", "wait 3");
		Assert.True(Menu.gameStarted);
		// The label is expected one below balloonsCuantity while a single balloon is on screen.
		Assert.Equal(22, Menu.balloonsCuantity);
		Assert.Equal("21", Label("foffysB"));
		foffy b = Balloons.Single();
		Assert.Equal(0.8f, b.transform.localScale.x, 3);
		PopUntil(() => Score.foffysDestruidos == 2);
		// Each pop scores 10 times multiply: two of one colour give 10 + 20 = 30 with multiply 2,
		// two colours give 10 + 10 = 20 with multiply 1, so the sum holds either way, as
		// ComboCapsAtTenAndResetsOnAnotherColour bears out.
		Assert.Equal(10 + 10 * Menu.multiply, Score.incrementaScore);
	}

	[Fact]
	public void TutorialLevels()
	{
		Start();
		Do("click nivel0", "wait 10");
		// At the drag step the tutorial balloon's collider is off, so a tap cannot pop it yet.
		Assert.Equal(MenuManipulator.StatusTutorial.Arraste, Menu.tutoStatus);
		foffyTuto tuto = Object.FindObjectsOfType<foffyTuto>().First();
		Assert.True(tuto.anim.GetBool("Arraste"));
		Assert.False(tuto.collider.enabled);
		// Screen point (900, 100) is (420, -220) pixels from the centre, about 8.75 units right of
		// and 4.58 below the camera at 20/960 units a pixel; clicking there moves the tutorial to
		// the pop step.
		Do("click 900 100", "wait 0.1");
		Assert.Equal(MenuManipulator.StatusTutorial.Estoure, Menu.tutoStatus);
		Tap(tuto.gameObject);
		Assert.Equal(1, Score.foffysDestruidos);
	}

	[Fact]
	public void LevelEndAndScoreScreen()
	{
		Start(saved: "destroyer=2");
		Do("click nivel2");
		PopUntil(() => Score.mostrandoScore);
		Do("wait 6");
		// Six seconds after the score screen opens, the clear label, the removal of cadeado3, the
		// stored record and at least one star clone are expected.
		Assert.Equal("Nivel 2 concluido!", Label("nivelB"));
		Assert.Null(GameObject.Find("cadeado3"));
		Assert.Equal(Score.incrementaScore, Score.listaMelhores[2]);
		Assert.NotNull(GameObject.Find("estrela1(Clone)"));
		Assert.True(Find<Stars>("estrelas2").estrelas >= 1);
		// proxNivel starts level 3 at once and removes the star clones the score screen left.
		Do("click proxNivel", "wait 0.1");
		Assert.Equal(3, Menu.level);
		Assert.Null(GameObject.Find("estrela1(Clone)"));
		Assert.True(Menu.gameStarted);
	}

	[Fact]
	public void NoNextLevelAfterTheLast()
	{
		// SurvivorMode reads its best from index 45, so finishing level 44 must leave the saved 70
		// there, and proxNivel must not move past 44.
		Start(saved: "destroyer=44 highScore45=70");
		Do("click nivel44");
		PopUntil(() => Score.mostrandoScore);
		Do("wait 6", "click proxNivel", "wait 0.1");
		Assert.Equal(44, Menu.level);
		Assert.Equal(70, Score.listaMelhores[45]);
	}

	[Fact]
	public void ProgressKept()
	{
		Start(saved: "destroyer=2 foffys=5");
		Do("click nivel2");
		PopUntil(() => Score.mostrandoScore);
		Do("wait 4");
		int record = Score.incrementaScore;
		// The record, the unlock of level 3 and foffys=5 as five lives must all come back from the
		// saved file alone.
		Restart();
		Assert.Equal(record, Score.listaMelhores[2]);
		Assert.Null(GameObject.Find("cadeado3"));
		Assert.Equal(5, Ad.cVidasTotal);
	}

	[Fact]
	public void ContinueAfterAFailedRound()
	{
		Start(saved: "destroyer=2 foffys=15");
		Fail();
		Assert.True(Ad.menuConti.activeSelf);
		// With 15 lives saved, using them spends 10: five remain, foffysDestruidos falls from the
		// level's 22 to 12, and conta is 13.
		Do("press anuncio usouvida", "wait 3");
		Assert.False(Ad.menuConti.activeSelf);
		Assert.Equal(5, Ad.cVidasTotal);
		Assert.Equal(12, Score.foffysDestruidos);
		Assert.Equal(13, Manager.conta);
		// Giving up afterwards still ends the round on the not-cleared label.
		Do("press anuncio desistiu", "wait 6");
		Assert.Equal("Nivel nao concluido!", Label("nivelB"));
	}

	[Fact]
	public void SurvivorMode()
	{
		Start();
		Do("click survivor", "wait 3");
		Assert.True(Menu.survivorMode);
		// Survivor starts at 20 on survivorB; once finalInsane reaches 1 the label must read 19.
		Assert.Equal("20", Label("survivorB"));
		PopUntil(() => Score.incrementaScore > 0);
		WaitUntil(() => Score.finalInsane == 1);
		Do("wait 0.1");
		Assert.Equal("19", Label("survivorB"));
		WaitUntil(() => Score.mostrandoScoreInsano);
		Do("wait 4");
		// The insane score screen shows scoreInsane, the single 10-point pop becomes the best at
		// index 45, and no balloons remain.
		Assert.Equal("scoreInsane", Score.telaScore.renderer.material.mainTexture.name);
		Assert.Equal(10, Score.listaMelhores[45]);
		Assert.Empty(Balloons);
	}

	[Fact]
	public void ColourClears()
	{
		Start();
		// DestroiAmarelos must remove every amarelo clone but keep verde, leave a particula with
		// the particulaAmarelo texture and add 10 to calculaScore; RuleTests builds its chain
		// totals on this 10.
		Do("press gerenciador DestroiAmarelos", "wait 0.1");
		Assert.Null(GameObject.Find("amarelo(Clone)"));
		Assert.NotNull(GameObject.Find("verde(Clone)"));
		Assert.Equal("particulaAmarelo", Find<Renderer>("particula(Clone)").material.mainTexture.name);
		Assert.Equal(10, Manager.calculaScore);
	}

	[Fact]
	public void Converter()
	{
		Start();
		// The start's four colour balloons, gathered within the converter's reach.
		foreach (foffy b in Balloons) b.transform.position = new Vector3(0, -7);
		Spawn(5, 0, -7);
		Do("wait 0.1");
		// Tutorial balloons and the converter are left out; each remaining balloon must share one
		// colour in both idFoffy and texture, and that colour's list in the manager must hold all
		// four.
		foffy[] colours = Balloons.Where(b => b.GetComponent<foffyTuto>() == null && b.idFoffy != "conversor").ToArray();
		string cor = colours[0].idFoffy;
		Assert.All(colours, b => Assert.Equal(cor, b.idFoffy));
		Assert.All(colours, b => Assert.Equal(cor, b.renderer.material.mainTexture.name));
		Assert.Equal(4, (cor switch { "rosa" => Manager.foffyRosa, "roxo" => Manager.foffyRoxo, "verde" => Manager.foffyVerde, _ => Manager.foffyAmarelo }).Count);
	}

	[Fact]
	public void Faces()
	{
		Start();
		FaceManager face = GameObject.Find("rosa(Clone)").GetComponentInChildren<FaceManager>();
		// The texture must match facesList at the current index both at the start and after 6
		// seconds, by which the trigger log line has appeared, so index and texture stay in step.
		Assert.Equal(face.facesList[face.i], face.renderer.material.mainTexture);
		Do("wait 6");
		Assert.Contains("Entrou gatilho", output.ToString());
		Assert.Equal(face.facesList[face.i], face.renderer.material.mainTexture);
	}

	[Fact]
	public void Destroyer()
	{
		Start();
		// prepare is turned on in foffyParticula before the press, ahead of the particula clone
		// checked below.
		Manager.foffyParticula.GetComponent<Destroyer>().prepare = true;
		Do("press gerenciador DestroiRosas", "wait 1");
		GameObject particula = GameObject.Find("particula(Clone)");
		float y1 = particula.transform.position.y;
		Assert.True(Menu.preparese);
		Do("wait 1");
		float y2 = particula.transform.position.y;
		// The particle falls faster: its drop in the second second must exceed how far below -7 it
		// was after the first, so with y1 at -8, y2 must be under -9.
		Assert.True(-7 - y1 < y1 - y2);
		// preparese is expected on at one and two seconds, off by 2.5, and the particle gone by
		// 3.1.
		Do("wait 0.5");
		Assert.False(Menu.preparese);
		Do("wait 0.6");
		Assert.Null(GameObject.Find("particula(Clone)"));
	}

	[Fact]
	public void Sound()
	{
		Start(saved: "destroyer=2");
		AudioSource[] channels = Find<SoundManager>("Main Camera")._channels;
		// The moedas channel starts silent, sounds 3.1 seconds after the score screen opens and is
		// silent again 3 seconds later.
		AudioSource moedas = channels.Single(c => c.clip != null && c.clip.name == "moedas");
		Assert.Equal(0, moedas.volume);
		Do("click nivel2");
		// A pop clip must already be playing right after the level button, before any wait.
		Assert.Contains(channels, c => c.isPlaying && c.clip.name.StartsWith("pop"));
		PopUntil(() => Score.mostrandoScore);
		Do("wait 3.1");
		Assert.Equal(1, moedas.volume);
		Do("wait 3");
		Assert.Equal(0, moedas.volume);
	}

	[Fact]
	public void Voices()
	{
		Start();
		Do("wait 15");
		// The pattern accepts voz6 to voz9 and voz10 to voz18 at volume 0.3, and at least six such
		// lines must appear in 15 seconds.
		Assert.True(Regex.Matches(output.ToString(), @"sound: voz([6-9]|1[0-8]), volume 0.3").Count >= 6);
	}

	[Fact]
	public void PauseAndSoundButtons()
	{
		Start(saved: "destroyer=2");
		AudioSource musica = Find<AudioSource>("telaIdioma");
		Do("click nivel2", "wait 3", "click pausa", "wait 1");
		// A second with no balloon movement shows play is frozen while paused; the score label is
		// emptied and the telaIdioma music muted until unpausing brings it back to 0.5.
		Vector3 antes = Balloons[0].transform.position;
		Do("wait 1");
		Assert.Equal(antes, Balloons[0].transform.position);
		Assert.Equal("", Label("scoreB"));
		Assert.Equal(0, musica.volume);
		Do("click pausa", "wait 0.1");
		Assert.Equal(0.5f, musica.volume);
		Assert.NotEqual(antes, Balloons[0].transform.position);
		// The som button mutes the music again during play.
		Do("click som", "wait 0.1");
		Assert.Equal(0, musica.volume);
	}

	[Fact]
	public void Ads()
	{
		Start();
		Assert.True(Advertisement.isReady());
		Do("press anuncio mostraPropaganda");
		// The two log lines must sit next to each other, joined by a bare newline.
		Assert.Contains("ad shown\nFinished", output.ToString());
	}

	[Fact]
	public void FacebookButtons()
	{
		Start();
		// Inviting before loginFace gives no lives; after login, post and invite give 10, and the
		// vidasTotal label must still show them after Restart.
		Do("click ConvidaFace");
		Assert.Equal(0, Ad.cVidasTotal);
		Do("click loginFace", "click PostFace", "click ConvidaFace");
		Assert.Contains("facebook: posted", output.ToString());
		Assert.Equal(10, Ad.cVidasTotal);
		Restart();
		Assert.Equal("10", Label("vidasTotal"));
	}

	[Fact]
	public void DragTestObjects()
	{
		Start(teste: true);
		Do("click teate2");
		Assert.Equal(Color.red, Find<Renderer>("teate2").material.color);
		Renderer balao = Find<Renderer>("testeBalao");
		Do("wait 1", "down testeBalao", "wait 0.2");
		Vector3 p = Camera.main.WorldToScreenPoint(balao.transform.position);
		// Dragging testeBalao 20 pixels right, about 0.42 world units, must put it where that
		// screen point maps (the z of 10 plays no part in x), white after release, and it then
		// rises 1 unit in a second.
		Do($"move {p.x + 20} {p.y}", "up");
		Assert.Equal(Color.white, balao.material.color);
		Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(p.x + 20, p.y, 10)).x, balao.transform.position.x, 3);
		float y = balao.transform.position.y;
		Do("wait 1");
		Assert.Equal(y + 1, balao.transform.position.y, 3);
	}

	[Fact]
	public void ClickTestObject()
	{
		Start(teste: true);
		// Two quick clicks must log the double-click line once, and a one-second hold the held
		// line once.
		Do("wait 1", "click testeClickHoud", "click testeClickHoud", "wait 1", "down testeClickHoud", "wait 1", "up");
		string log = output.ToString();
		Assert.Single(Regex.Matches(log, "You double clicked the target."));
		Assert.Single(Regex.Matches(log, "MouseKey was pressed and held for over 0.3 secounds."));
	}

	[Fact]
	public void Hud()
	{
		Start(saved: "destroyer=2 highScore2=50");
		// The language is chosen first so labels are English; Goal 220 and Best 50 come from the
		// level and the saved highScore2.
		Do("click euaBto", "click nivel2", "wait 3");
		Assert.Equal("Score: 0", Label("scoreB"));
		Assert.Equal("Goal: 220", Label("metaB"));
		Assert.Equal("Best:50", Label("melhorB"));
		Assert.Equal("220", Label("estrela1B"));
		PopUntil(() => Score.foffysDestruidos == 1);
		Do("wait 0.1");
		string cor = Menu.provisorio;
		Assert.Equal("spt" + char.ToUpper(cor[0]) + cor.Substring(1), Find<Slider>("comboSlider").fillRect.name);
		// After one 10-point pop estrela1B drops from 220 to 210, and the combo fill is named spt
		// plus the colour with a capital, so verde gives sptVerde.
		Assert.Equal("210", Label("estrela1B"));
		PopUntil(() => Score.mostrandoScore);
		// 3.1 seconds into the score screen the score label is cleared and the goal slider hidden.
		Do("wait 3.1");
		Assert.Equal("", Label("scoreB"));
		Assert.False(Find<Animator>("metaSlider").GetBool("mostraSlider"));
	}
}
