using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The rules that the jobs rest on, related cases together.
public class RuleTests : GameTest
{
	/// <summary>
	/// DestroiAmarelos alone gives 10; DestroiRosas right after raises the total to 30, while a
	/// second DestroiAmarelos between, with no amarelo clone left, breaks the chain and leaves 20.
	/// </summary>
	[Theory]
	[InlineData("", 30)]
	[InlineData("press gerenciador DestroiAmarelos", 20)]
	public void ChainScoreBreaksOnADestroyedEntry(string between, int total)
	{
		Start();
		Do("press gerenciador DestroiAmarelos", "wait 0.1", between, "press gerenciador DestroiRosas");
		Assert.Equal(total, Manager.calculaScore);
	}

	[Theory]
	[InlineData(0, "amareloTuto verdeTuto")]
	[InlineData(3, "roxo verde rosa amarelo")]
	[InlineData(12, "roxo verde rosa amarelo bomba conversor")]
	public void SpawnKindsByLevel(int level, string kinds)
	{
		Start(saved: "destroyer=45");
		// After 80 seconds each level must have spawned exactly these kinds: tutorial kinds at
		// level 0, four colours at 3, and bomba and conversor added at 12.
		Do($"click nivel{level}", "wait 80");
		Assert.Equal(kinds.Split(' ').OrderBy(k => k), Spawned().OrderBy(k => k));
	}

	[Theory]
	[InlineData(0, 3f, "roxo verde rosa amarelo")]
	[InlineData(2500, 1.5f, "roxo verde rosa amarelo bomba conversor pega charada seeker")]
	public void SpawnBySurvivorScore(int score, float interval, string kinds)
	{
		Start();
		Do("click survivor", "wait 0.1");
		// Forcing the score to 2500 must shorten finalTimer from 3 to 1.5 and add bomba,
		// conversor, pega, charada and seeker; Subset lets other kinds appear too.
		Score.incrementaScore = score;
		Do("wait 60");
		Assert.Equal(interval, Manager.finalTimer);
		Assert.Subset(kinds.Split(' ').ToHashSet(), Spawned().ToHashSet());
	}

	[Theory]
	[InlineData(220, 1, "fanfarra24")]
	[InlineData(242, 2, "fanfarra24")]
	[InlineData(264, 3, "fanfarra24")]
	[InlineData(295, 3, "fanfarra25")]
	[InlineData(370, 3, "fanfarra26")]
	public void StarsAndFanfareByScore(int score, int stars, string fanfare)
	{
		Start(saved: "destroyer=2");
		// 220 is the level 2 goal shown in Hud; 242 and 264 are 1.1 and 1.2 times it, the first
		// scores for two and three stars, and the fanfare changes at 295 and again at 370.
		EndLevel2(score);
		Assert.Equal(stars, Object.FindObjectsOfType<GameObject>().Count(g => g.name.StartsWith("estrela") && g.name.EndsWith("(Clone)")));
		Assert.Equal(stars, Find<Stars>("estrelas2").estrelas);
		Assert.Contains("sound: " + fanfare, output.ToString());
	}

	[Theory]
	[InlineData("destroyer=2", 3, 300)]
	[InlineData("destroyer=2 highScore2=400", 2, 400)]
	[InlineData("destroyer=45", 45, 300)]
	public void UnlockOnlyOnAFirstClearAndKeepTheBest(string saved, int unlocked, int record)
	{
		Start(saved: saved);
		// A first clear with destroyer=2 opens level 3 and stores 300; a saved highScore2 of 400
		// blocks the unlock and stays the best; destroyer=45 stays as it is.
		EndLevel2(300);
		Assert.Equal(unlocked, Score.destroiCadeado);
		Assert.Equal(unlocked > 2, GameObject.Find("cadeado3") == null);
		Assert.Equal(record, Score.listaMelhores[2]);
	}

	[Fact]
	public void LevelStarsKeepTheBestCount()
	{
		Start(saved: "destroyer=2");
		// 264 gives three stars and 220 one, so the stored image must keep three.
		EndLevel2(264);
		EndLevel2(220);
		Assert.Equal("3estrelas", Find<Renderer>("estrelas2").material.mainTexture.name);
	}

	[Fact]
	public void ContinueWithSomeLivesUsesThemAll()
	{
		Start(saved: "destroyer=2 foffys=4");
		Fail();
		// With 4 lives saved all are spent: foffysDestruidos falls from 22 to 18 and contaFoffy is
		// 4, where ContinueAfterAFailedRound spends 10 of 15.
		Do("press anuncio usouvida");
		Assert.Equal(0, Ad.cVidasTotal);
		Assert.Equal(18, Score.foffysDestruidos);
		Assert.Equal(4, Manager.contaFoffy);
	}

	[Theory]
	[InlineData("click nivel2", true)]
	[InlineData("", false)]
	public void ABalloonThatGetsAwayIsRemovedAndCountsOnlyInALevel(string start, bool counted)
	{
		Start(saved: "destroyer=2");
		Do(start, "wait 0.1");
		Score.foffysDestruidos = 21;
		// Spawned at y 6.5 the balloon is gone within 0.1 seconds; in level 2 it takes
		// foffysDestruidos from 21 to the level's 22 and sets terminou, while on the menu it
		// counts for nothing, and neither case scores.
		GameObject balao = Spawn(0, 0, 6.5f);
		Do("wait 0.1");
		Assert.True(balao == null);
		Assert.Equal(counted ? 22 : 21, Score.foffysDestruidos);
		Assert.Equal(counted, Score.terminou);
		Assert.Equal(0, Score.incrementaScore);
		Assert.Equal(0, Score.finalInsane);
	}

	[Theory]
	[InlineData(0, "press anuncio usouvida")]
	[InlineData(3, "")]
	public void WithNoLivesTheRoundEndsOnTheScoreScreen(int invites, string action)
	{
		Start(saved: "destroyer=2");
		Ad.qtdeContinua = invites;
		Fail();
		// Below 3 invites the menuConvi offer shows and using a life with none saved still ends on
		// the score screen; at 3 no offer shows.
		Assert.Equal(invites < 3, Ad.menuConvi.activeSelf);
		Do(action, "wait 0.1");
		Assert.True(Score.mostrandoScore);
		Assert.False(Score.terminou);
	}

	[Fact]
	public void RewardsGiveALifeForEveryThirty()
	{
		Start();
		// 29 maisvida presses give nothing; the thirtieth gives a life, and maisvidaTemporario
		// adds one more with foffysContinua at 1.
		for (int i = 0; i < 29; i++) Do("press anuncio maisvida");
		Assert.Equal(0, Ad.cVidasTotal);
		Do("press anuncio maisvida", "press anuncio maisvidaTemporario");
		Assert.Equal(1, Score.foffysContinua);
		Assert.Equal(2, Ad.cVidasTotal);
	}

	[Fact]
	public void ComboCapsAtTenAndResetsOnAnotherColour()
	{
		Start();
		// Tapping the eleven kind-0 balloons scores 10 times multiply each: 10 × (1 + 2 + ... +
		// 10) + 10 × 10 = 650, the eleventh held at 10; the verde tap resets multiply to 1 and
		// adds 10.
		GameObject[] roxos = Enumerable.Range(0, 11).Select(i => Spawn(0, i - 6)).ToArray();
		GameObject verde = Spawn(1, 5.5f);
		Do("wait 0.1");
		foreach (GameObject roxo in roxos) Tap(roxo);
		Assert.Equal(10, Menu.multiply);
		Assert.Equal(650, Score.incrementaScore);
		Tap(verde);
		Assert.Equal("verde", Menu.provisorio);
		Assert.Equal(660, Score.incrementaScore);
	}

	[Fact]
	public void ATapOnABalloonInFrontOfALockedButtonPopsIt()
	{
		Start();
		Vector3 nivel = GameObject.Find("nivel20").transform.position;
		// The balloon sits on the nivel20 button, and the tap must pop it for 10 points rather
		// than go to the button.
		GameObject balao = Spawn(0, nivel.x, nivel.y);
		Tap(balao);
		Assert.True(balao == null);
		Assert.Equal(10, Score.incrementaScore);
	}

	[Theory]
	[InlineData("brasilBto", "Pontos: 0", "Meta: 220", "Melhor:50", "Nivel 2 concluido!", "Novo recorde!", "Nivel nao concluido!")]
	[InlineData("euaBto", "Score: 0", "Goal: 220", "Best:50", "Level 2 Cleared!", "New high score!", "Level failed!")]
	public void LabelsFollowTheLanguage(string flag, string pontos, string meta, string melhor, string concluido, string recorde, string falhou)
	{
		Start(saved: "destroyer=2 highScore2=50");
		Do("click " + flag, "click nivel2", "wait 0.1");
		Assert.Equal(pontos, Label("scoreP"));
		Assert.Equal(meta, Label("metaP"));
		Assert.Equal(melhor, Label("melhorP"));
		EndLevel2(300);
		Assert.Equal(concluido, Label("nivelV"));
		Assert.Equal(recorde, Label("recordeV"));
		// The second run is forced onto the score screen without scoring, so the failed label must
		// show.
		Do("click nivel2", "wait 0.1");
		Score.mostrandoScore = true;
		Do("wait 3.2");
		Assert.Equal(falhou, Label("nivelB"));
	}

	static string[] Spawned() => Manager.todosFoffy.Skip(6).Select(g => g.name.Replace("(Clone)", "")).Distinct().ToArray();

	// Ends level 2 with this score and waits for the score screen.
	static void EndLevel2(int score)
	{
		// Setting mostrandoScore by hand opens the score screen without play; the 3.1 second wait
		// matches when other tests read the score screen.
		Do("click nivel2", "wait 0.1");
		Score.incrementaScore = score;
		Score.mostrandoScore = true;
		Do("wait 3.1");
	}
}
