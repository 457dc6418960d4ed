using UnityEngine;

/// <summary>
/// The menu state every script reads, on the main camera: language, mode, level and combo.
/// Clicks on the menu buttons start a level or survivor mode; clicks on a foffy pop it.
/// </summary>
public class MenuManipulator : MonoBehaviour {

	public enum StatusIdioma { Portugues, Ingles }
	public enum StatusGame { Jogo, Tutorial }
	public enum StatusTutorial { Feed, Arraste, Estoure }

	public StatusIdioma idiomaStatus;
	public StatusGame jogoStatus;
	public StatusTutorial tutoStatus;
	public scoreScript scriptScore;

	public bool gameStarted;
	public bool survivorMode;
	public bool loading;
	public bool loadingSurvivor;
	public bool resetando;
	public bool pause;
	public bool soundOnOff;
	public bool bulletTime;
	public bool idiomaEsc;
	public bool introYS;
	public bool preparese;

	public int level;
	public int balloonsCuantity;
	public int highScore;
	public int multiply;

	public float timerBalloons;
	public float objectiveScore;

	public string provisorio;

	RaycastHit hit;

	void Start () {
		scriptScore = GameObject.FindWithTag("Score").GetComponent<scoreScript>();
	}

	void Update () {
		// A load asked for in an earlier frame completes here, after the spawner has cleared the field;
		// the tutorial starts only then, so that no balloon of the last round moves it on.
		if(loading){
			loading = false;
			gameStarted = true;
			jogoStatus = level < 2 ? StatusGame.Tutorial : StatusGame.Jogo;
			tutoStatus = StatusTutorial.Feed;
		}
		if(loadingSurvivor){
			loadingSurvivor = false;
			survivorMode = true;
		}

		if(Input.GetMouseButtonDown(0)){

			if(tutoStatus == StatusTutorial.Arraste){
				tutoStatus = StatusTutorial.Estoure;
			}

			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit)){
				IdBotoes botao = hit.collider.gameObject.GetComponent<IdBotoes>();
				foffy balao = hit.collider.gameObject.GetComponent<foffy>();

				if(botao != null){
					if(botao.id == "nivel"){
						ComecaNivel(botao.idLevel);
					}
					// The last slot is survivor's record, not a level.
					if(botao.id == "proxNivel" && level + 1 < scriptScore.listaMelhores.Count - 1){
						ComecaNivel(level + 1);
					}
					if(botao.id == "survivor"){
						ComecaSurvivor();
					}
					if(botao.id == "pausa"){
						pause = !pause;
						Time.timeScale = pause ? 0 : 1;
					}
					if(botao.id == "som"){
						soundOnOff = !soundOnOff;
					}
				}

				if(balao != null){
					Estoura(balao);
				}
			}
		}
	}

	void Estoura (foffy balao) {
		if(balao.idFoffy == "rosa" || balao.idFoffy == "roxo" || balao.idFoffy == "verde" || balao.idFoffy == "amarelo"){
			// The same colour again raises the combo up to 10, the combo bar's maximum.
			if(balao.idFoffy == provisorio){
				if(multiply < 10){
					multiply++;
				}
			}else{
				provisorio = balao.idFoffy;
				multiply = 1;
			}
			scriptScore.PlusScore(10, multiply);
			scriptScore.count = true;
		}
		Destroy(balao.gameObject);
	}

	void ComecaNivel (int nivel) {
		level = nivel;
		balloonsCuantity = 20 + nivel;
		// Popping every balloon reaches the goal; combos earn the stars.
		objectiveScore = 10 * balloonsCuantity;
		timerBalloons = 3 - 0.05f * nivel;
		Prepara();
		loading = true;
	}

	void ComecaSurvivor () {
		// Survivor's record is kept in the last slot.
		level = scriptScore.listaMelhores.Count - 1;
		timerBalloons = 3;
		Prepara();
		loadingSurvivor = true;
	}

	void Prepara () {
		highScore = scriptScore.listaMelhores[level];
		multiply = 0;
		provisorio = "";
		gameStarted = false;
		survivorMode = false;
		resetando = true;

		scriptScore.incrementaScore = 0;
		scriptScore.score = 0;
		scriptScore.countndo = 0;
		scriptScore.foffysDestruidos = 0;
		scriptScore.finalInsane = 0;
		scriptScore.esperaSegundos = 0;
		scriptScore.once = false;
		scriptScore.mostrandoScore = false;
		scriptScore.mostrandoScoreInsano = false;
		scriptScore.desligaHud = false;
		scriptScore.terminou = false;
		scriptScore.somUmaVez = false;
		scriptScore.somUmaVez2 = false;
		scriptScore.mostraBotoes = false;
		scriptScore.novoRecorde = false;
		scriptScore.telaScore.SetActive(false);
		scriptScore.fogos.SetActive(false);
		scriptScore.botoesScore.SetActive(false);
		scriptScore.DestroiLista();
	}
}
