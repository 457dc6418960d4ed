/*
 * Copies game state each frame from scoreScript and from the MenuManipulator on the main camera
 * into the HUD. That state covers score and goal texts in Portuguese or English, the goal and
 * combo sliders, three star animators, a colored combo fill, and the best and high-score labels.
 * While a game runs unpaused the HUD is shown and refreshed; otherwise, and whenever scoreScript
 * raises desligaHud for its result screen, the texts are blanked and the panels and fills hidden.
 * Survivor mode is handled last and overwrites the score text with the counted score and a
 * remaining count. Start must resolve the references Update reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class newUiHud : MonoBehaviour {
	
	public MenuManipulator menuScript;
	public scoreScript scriptScore;
	public gerenciadorFoffy foffyManager;
	
	public GameObject scoreObjeto;
	public GameObject foffyGerenciador;
	public GameObject ObjEst01;
	public GameObject ObjEst02;
	public GameObject ObjEst03;
	public GameObject fnd_Foffys;
	public GameObject fnd_Estrelas;
	
	public Animator sliderAnim;
	public Animator comboAnim;
	public Animator star01Anim;
	public Animator star02Anim;
	public Animator star03Anim;
	
	public Slider metaSlider;
	public Slider comboSlider;
	
	public RectTransform sptRoxo;
	public RectTransform sptRosa;
	public RectTransform sptAmarelo;
	public RectTransform sptVerde;


	
	public Text scoreB;
	public Text scoreP;
	public Text metaB;
	public Text metaP;
	public Text foffysB;
	public Text foffysP;
	public Text melhorB;
	public Text melhorP;
	public Text highV;	
	public Text highB;
	public Text survivorP;
	public Text survivorB;
	
	public Text estrela1B;
	public Text estrela1S;
	public Text estrela2B;
	public Text estrela2S;
	public Text estrela3B;
	public Text estrela3S;
	
	public int maxPontos;
	/// <summary>
	/// The three star thresholds, recomputed from the goal on every running frame.
	/// </summary>
	public int est01, est02, est03;
	
	public int score;
	public int objectiveScore;
	public int restaFoffy;
	public float atualpontos;
	public bool teste;
	public bool umaVez;
	
	// Use this for initialization
	void Start ()
	{
		// scoreObjeto and foffyGerenciador must be assigned in the inspector, while the menu
		// script is taken from the main camera.
		foffyManager = foffyGerenciador.GetComponent<gerenciadorFoffy>();
		menuScript = Camera.main.GetComponent<MenuManipulator>();
		scriptScore = scoreObjeto.GetComponent<scoreScript>();
		metaSlider.value = 0;
		umaVez = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		teste = scriptScore.novoRecorde;
		objectiveScore = (int)menuScript.objectiveScore;
		score = scriptScore.score;
		// The bar's top is the third star's threshold, so a goal of 155 gives a maximum of 186 and
		// the bar is full exactly at three stars.
		metaSlider.maxValue = menuScript.objectiveScore * 1.2F;
		metaSlider.value = score;
		// The combo bar runs from 0 to 10 and shows menuScript.multiply.
		comboSlider.maxValue = 10;
		comboSlider.value = menuScript.multiply;
		
		if(menuScript.gameStarted && !menuScript.pause){
			est01 = objectiveScore;
			// Thresholds two and three are 110% and 120% of the goal rounded down to a multiple of
			// ten: a goal of 155 gives 170.5, floored from 17.05 to 17, so 170; and 186, from 18.6
			// to 18, so 180.
			est02 = Mathf.FloorToInt(objectiveScore * 1.10F / 10);
			est02 = est02 * 10;
			est03 = Mathf.FloorToInt(objectiveScore * 1.20F / 10);
			est03 = est03 * 10;
			
			if(menuScript.idiomaStatus == MenuManipulator.StatusIdioma.Portugues){
				// The score labels show incrementaScore, the running total, while the slider uses
				// score, which scoreScript counts up toward it.
				scoreB.text = "Pontos: " + scriptScore.incrementaScore.ToString();
				scoreP.text = "Pontos: " + scriptScore.incrementaScore.ToString();
				metaB.text = "Meta: " + est01;
				metaP.text = "Meta: " + est01;
			}else{
				scoreB.text = "Score: " + scriptScore.incrementaScore.ToString(); 
				scoreP.text =  "Score: " + scriptScore.incrementaScore.ToString(); 
				metaB.text = "Goal: " + est01;
				metaP.text = "Goal: " + est01;
			}
			
			foffysB.text = foffyManager.contaFoffy.ToString();
			foffysP.text = foffyManager.contaFoffy.ToString();
			fnd_Foffys.active = true;
			fnd_Estrelas.active = true;
			
			ObjEst01.active = true;
			ObjEst02.active = true;
			ObjEst03.active = true;
			
			// Shows the points left to the next unreached threshold: with a goal of 155 and a
			// score of 160 the first test fails and 170 - 160 = 10 is shown; past the third
			// threshold the label reads "000".
			if(score<est01){
				estrela1B.text = (est01 - score).ToString();
				estrela1S.text = (est01 - score).ToString();
			}else if(score<est02){
				estrela1B.text = (est02 - score).ToString();
				estrela1S.text = (est02 - score).ToString();
			}else if(score<est03){
				estrela1B.text = (est03 - score).ToString();
				estrela1S.text = (est03 - score).ToString();
			}else{
				estrela1B.text = "000";
				estrela1S.text = "000";
			}
			
			
			// provisorio picks which of the four colored fills is visible and becomes the combo
			// slider's fill rect; any other value leaves the previous fill and visibility as they
			// were.
			if(menuScript.provisorio == "rosa"){
				sptRosa.active = true;
				sptAmarelo.active = false;
				sptRoxo.active = false;
				sptVerde.active = false;
				comboSlider.fillRect = sptRosa;
			}else if(menuScript.provisorio == "verde"){
				sptRosa.active = false;
				sptAmarelo.active = false;
				sptRoxo.active = false;
				sptVerde.active = true;
				comboSlider.fillRect = sptVerde;
			}else if(menuScript.provisorio == "roxo"){
				sptRosa.active = false;
				sptAmarelo.active = false;
				sptRoxo.active = true;
				sptVerde.active = false;
				comboSlider.fillRect = sptRoxo;
			}else if(menuScript.provisorio == "amarelo"){
				sptRosa.active = false;
				sptAmarelo.active = true;
				sptRoxo.active = false;
				sptVerde.active = false;
				comboSlider.fillRect = sptAmarelo;
			}
			
			// These tests use the unrounded products, so with a goal of 155 the second star needs
			// 170.5, that is 171 points, while the label above counts to 170. The nesting lights a
			// star only after the lower ones, and the objectiveScore > 0 test keeps a zero goal
			// from lighting stars at score 0. Stars are cleared only while the score is below the
			// goal.
			if(score>= menuScript.objectiveScore && menuScript.objectiveScore >0)
			{
				star01Anim.SetBool("estrela01",true);

				if(score>= menuScript.objectiveScore*1.1 && menuScript.objectiveScore >0)
				{
					star02Anim.SetBool("estrela02",true);
					
					if(score>= menuScript.objectiveScore*1.2 && menuScript.objectiveScore >0)
					{
						star03Anim.SetBool("estrela03",true);
					}
				}
			}else{
				star01Anim.SetBool("estrela01",false);
				star02Anim.SetBool("estrela02",false);
				star03Anim.SetBool("estrela03",false);
			}
				
			// The sliders slide in only while scoreScript is not showing its result screen.
			if(!scriptScore.mostrandoScore){
				sliderAnim.SetBool("mostraSlider",true);
				comboAnim.SetBool("mostraCombo",true);
			}
			
			
			// The best label is written only when the level has a stored best; otherwise it keeps
			// its last text.
			if(scriptScore.melhorAtual >0){
				
			if(menuScript.idiomaStatus == MenuManipulator.StatusIdioma.Portugues){
				melhorB.text = "Melhor:" +scriptScore.melhorAtual.ToString();
				melhorP.text = "Melhor:" +scriptScore.melhorAtual.ToString();
			}else{
				melhorB.text = "Best:" +scriptScore.melhorAtual.ToString();
				melhorP.text = "Best:" +scriptScore.melhorAtual.ToString();
			}
				
			}
			
			// teste mirrors scriptScore.novoRecorde, so the high-score labels show the score only
			// while a new record is flagged.
			if(teste){
				highB.text = scriptScore.score.ToString();
				highV.text = scriptScore.score.ToString();
			}else{
				highB.text = string.Empty;
				highV.text = string.Empty;
			}
			
			
			// Once the result screen takes over, everything is blanked and hidden as when no game
			// runs, except the high-score labels just set, so a new record stays visible.
			if(scriptScore.desligaHud){
				
				scoreB.text = string.Empty;
				scoreP.text = string.Empty;
				metaB.text = string.Empty;
				metaP.text = string.Empty;
				foffysB.text = string.Empty;
				foffysP.text = string.Empty;
				melhorP.text = string.Empty;
				melhorB.text = string.Empty;
				survivorB.text = string.Empty;
				survivorP.text = string.Empty;
				estrela1B.text = string.Empty;
				estrela1S.text = string.Empty;
				estrela2B.text = string.Empty;
				estrela2S.text = string.Empty;
				estrela3B.text = string.Empty;
				estrela3S.text = string.Empty;
				
				ObjEst01.active = false;
				ObjEst02.active = false;
				ObjEst03.active = false;
				fnd_Foffys.active = false;
				fnd_Estrelas.active = false;				
				sliderAnim.SetBool("mostraSlider",false);
				comboAnim.SetBool("mostraCombo",false);
				star01Anim.SetBool("estrela01",false);
				star02Anim.SetBool("estrela02",false);
				star03Anim.SetBool("estrela03",false);
				
				sptRosa.active = false;
				sptAmarelo.active = false;
				sptRoxo.active = false;
				sptVerde.active = false;
				
				umaVez = true;
			}
			
		}else{
			
			// Not started or paused: unlike the branch above, the high-score labels are blanked
			// too.
			scoreB.text = string.Empty;
			scoreP.text = string.Empty;
			metaB.text = string.Empty;
			metaP.text = string.Empty;
			foffysB.text = string.Empty;
			foffysP.text = string.Empty;
			melhorP.text = string.Empty;
			melhorB.text = string.Empty;
			highB.text = string.Empty;
			highV.text = string.Empty;
			survivorB.text = string.Empty;
			survivorP.text = string.Empty;
			estrela1B.text = string.Empty;
			estrela1S.text = string.Empty;
			estrela2B.text = string.Empty;
			estrela2S.text = string.Empty;
			estrela3B.text = string.Empty;
			estrela3S.text = string.Empty;
			
			ObjEst01.active = false;
			ObjEst02.active = false;
			ObjEst03.active = false;
			fnd_Foffys.active = false;
			fnd_Estrelas.active = false;
			sliderAnim.SetBool("mostraSlider",false);
			comboAnim.SetBool("mostraCombo",false);
			star01Anim.SetBool("estrela01",false);
			star02Anim.SetBool("estrela02",false);
			star03Anim.SetBool("estrela03",false);
			
			sptRosa.active = false;
			sptAmarelo.active = false;
			sptRoxo.active = false;
			sptVerde.active = false;
			umaVez = true;
		}
		
		// Runs after the block above even when no game is started, so in survivor mode its texts
		// replace those just written.
		if(menuScript.survivorMode)
		{
			if(!scriptScore.desligaHud)
			{
				// The 20 matches the count at which scoreScript.TerminaInsane starts the result
				// screen: finalInsane 7 shows 13 remaining.
				restaFoffy = 20 - scriptScore.finalInsane;
				if(menuScript.idiomaStatus == MenuManipulator.StatusIdioma.Portugues){
					if(scriptScore.melhorAtual >0)
					{
						melhorB.text = "Melhor: " + scriptScore.melhorAtual.ToString();
						melhorP.text = "Melhor: " + scriptScore.melhorAtual.ToString();
					}
					
					survivorB.text = restaFoffy.ToString();
					survivorP.text = restaFoffy.ToString();
					// Uses the counted score rather than incrementaScore, replacing the score text
					// set earlier in this frame.
					scoreB.text = "Pontos: " +scriptScore.score.ToString(); 
					scoreP.text = "Pontos: " +scriptScore.score.ToString();
					comboAnim.SetBool("mostraCombo",true);
				}else{
					if(scriptScore.melhorAtual >0)
					{
						melhorB.text = "Best: " + scriptScore.melhorAtual.ToString();
						melhorP.text = "Best: " + scriptScore.melhorAtual.ToString();
					}
					
					survivorB.text = restaFoffy.ToString();
					survivorP.text = restaFoffy.ToString();
					scoreB.text = "Score: " +scriptScore.score.ToString(); 
					scoreP.text = "Score: " +scriptScore.score.ToString(); 
					comboAnim.SetBool("mostraCombo",true);
				}
				
				if(menuScript.provisorio == "rosa"){
					sptRosa.active = true;
					sptAmarelo.active = false;
					sptRoxo.active = false;
					sptVerde.active = false;
					comboSlider.fillRect = sptRosa;
				}else if(menuScript.provisorio == "verde"){
					sptRosa.active = false;
					sptAmarelo.active = false;
					sptRoxo.active = false;
					sptVerde.active = true;
					comboSlider.fillRect = sptVerde;
				}else if(menuScript.provisorio == "roxo"){
					sptRosa.active = false;
					sptAmarelo.active = false;
					sptRoxo.active = true;
					sptVerde.active = false;
					comboSlider.fillRect = sptRoxo;
				}else if(menuScript.provisorio == "amarelo"){
					sptRosa.active = false;
					sptAmarelo.active = true;
					sptRoxo.active = false;
					sptVerde.active = false;
					comboSlider.fillRect = sptAmarelo;
				}
			}
			
			// scoreScript sets once when its result screen finishes setting up, so from then on
			// the high-score labels follow the counting score.
			if(scriptScore.once)
			{
				highB.text = scriptScore.score.ToString();
				highV.text = scriptScore.score.ToString();
			}
		}
		
	}
}
