/*
 * Keeps the level's score, the best score for each level and the count of unlocked levels, and
 * runs the result screens. PlusScore adds into incrementaScore. GerenciaFoffysDestruidos counts
 * destroyed foffys; once balloonsCuantity is reached in a started game, it sets mostrandoScore if
 * the goal is met and terminou if not. TerminaInsane sets mostrandoScoreInsano on its 20th call.
 * Update then calls ShowScore or comecaInsane each frame; after a 3-second wait these do their
 * one-time work, set desligaHud for the HUD, set once and zero countndo, and Update counts score
 * up to incrementaScore. Bests, unlocks and continues persist through PreviewLabs PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

using System.Xml.Serialization;

public class scoreScript : MonoBehaviour 
{
	private MenuManipulator scriptMenu;
	private Stars estrelaScript;
	private SoundManager somScript;
	
	public Text nivelB;
	public Text nivelV;
	public Text recordeB;
	public Text recordeV;
	
	public Texture2D scoreNivels;
	public Texture2D scoreInsane;
	public Texture2D TxtProxNivel;
	
	public GameObject nivelConcl;
	public GameObject nRecorde;
	public GameObject insaneCadeado;
	public GameObject proxNivel;
	public GameObject posMelhorScore;
	public GameObject novoMelhorScore;
	public GameObject telaScore;
	public GameObject botoesScore;
	public GameObject estrelaProv;
	public GameObject fogos;
	
	/// <summary>
	/// A lista que vai ser visível no editor para alocar a quantidade de niveis 
	/// que _quiser_, mas não poderão ser mais do que 46, ou seja, de 010[0] até 045[45]
	/// </summary>	
	public List<GameObject> cadeadosObjts;
	public List<GameObject> estrelasObj;
	public List<GameObject> objetosScore;
	
	public List<GameObject> listaDestroy;
	
	/// <summary>
	/// A lista que vai ser visível no editor para alocar a quantidade de niveis 
	/// que _quiser_, mas não poderão ser mais do que 46, ou seja, de 010[0] até 045[45]
	/// </summary>	
	public List<int> listaMelhores;
	
	/// <summary>
	/// Best score of the current level, refreshed from listaMelhores on every Update.
	/// </summary>
	public int melhorAtual;
	public int foffysDestruidos;
	/// <summary>
	/// The real total; score is the displayed value that counts up toward it.
	/// </summary>
	public int incrementaScore;
	public int score;
	public int finalInsane;
	/// <summary>
	/// Index of the highest padlock removed, saved under "destroyer".
	/// </summary>
	public int destroiCadeado;
	public int foffysContinua;
	
	public bool novoRecorde;
	public bool count;
	public bool mostrandoScore;
	/// <summary>
	/// Set when a result screen has done its one-time setup; it gates the counting in Update.
	/// </summary>
	public bool once;
	public bool desligaHud;
	public bool somUmaVez;
	public bool somUmaVez2;
	public bool mostrandoScoreInsano;
	public bool mostraBotoes;
	public bool somMoeda;
	public bool terminou;
	public bool mostraConti;
	public bool mostraConvi;
	
	/// <summary>
	/// Float counter behind score, so fractional per-frame steps accumulate.
	/// </summary>
	public float countndo;
	/// <summary>
	/// Accumulates frame time toward the 3-second delay in ShowScore and comecaInsane.
	/// </summary>
	public float esperaSegundos;
	public float tempoParaScore;

	public List<Transform> posicoes;
	
	
	// Use this for initialization
	void Start () 
	{
		terminou = false;
		fogos.SetActive(false);
		
		// LoadData must run before the padlock loop, because the loop reads destroiCadeado.
		LoadData();
		somScript = Camera.mainCamera.GetComponent<SoundManager>();
		scriptMenu = Camera.mainCamera.GetComponent<MenuManipulator>();
		// Clip 21 is started looping here; Update afterwards only changes its channel volume.
		somScript.PlaySound(21,true,1F);
		
		
		// Removes padlocks 0 through destroiCadeado inclusive: a saved value of 3 destroys four,
		// indices 0 to 3, so cadeadosObjts needs at least destroiCadeado + 1 entries.
		if(destroiCadeado <=45)
		{
			for(int i =0;i<destroiCadeado+1;i++){
				
					if(i<=45){
						Destroy(cadeadosObjts[i].gameObject);
					}
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// scriptMenu.level must be a valid index into listaMelhores.
		melhorAtual = listaMelhores[scriptMenu.level];
		
		if(count){
			
			Camera.mainCamera.animation.CrossFade("@CameraIdle");
			
			// Steps by 2 per frame, so the speed depends on frame rate; when it reaches the total,
			// score snaps to it and counting stops.
			if(countndo < incrementaScore){
				countndo+=2;
				score = Mathf.FloorToInt(countndo);
			}else{
				countndo = incrementaScore;
				score = Mathf.FloorToInt(countndo);
				count = false;
			}
			
		}
		
		if(!mostrandoScore){
			
		nivelB.text = string.Empty;
		nivelV.text = string.Empty;
		recordeB.text = string.Empty;
		recordeV.text = string.Empty;
			
		}
		
		if(mostrandoScore){
			
			//--------------Aqui começa a tela de score (fim de fase) ----------------
			ShowScore();	
			
			botoesScore.SetActive(false);
				if(once){
					if(countndo < incrementaScore){
						somMoeda = true;
						// 10 * 200 = 2000 points per second of frame time, about 33 per frame at
						// 60 fps.
						countndo += 10 * Time.deltaTime * 200;
						score = Mathf.FloorToInt(countndo);}
					else{
						somMoeda = false;
						// The level counts as passed when the total reaches the goal; somUmaVez
						// keeps the pass or fail sound, text and buttons to one time per result
						// screen.
						if(incrementaScore >= scriptMenu.objectiveScore)
						{
							if(!somUmaVez){

								nivelConcl.animation.Play("nivelConcluido");
								somScript.PlaySound(27, false, 0.5F);
								somUmaVez = true;
								fogos.SetActive(true);

								mostraBotoes = true;
							}
						}else{
							if(!somUmaVez){
								
								somScript.PlaySound(30, false, 0.5F);
								
								if(scriptMenu.idiomaStatus == MenuManipulator.StatusIdioma.Portugues){
									nivelB.text = "Nivel nao concluido!";
									nivelV.text = "Nivel nao concluido!";
								}else{
									nivelB.text = "Level failed!";
									nivelV.text = "Level failed!";
								}
								
								
								somUmaVez = true;
								mostraBotoes = true;
							}
						}
						score = incrementaScore;
					}
					
				}
		}
		
		if(!mostrandoScore){
			novoRecorde = false;
		}
		
		if(mostraBotoes)
		{
			botoesScore.SetActive(true);
		}
		
		if(somMoeda)
		{
			// Clip 21 keeps looping; each channel holding it is turned to volume 1 while the score
			// counts and to 0 otherwise, which starts and stops the coin sound.
			for(int i = somScript.channelCount -1 ; 0 <= i ; i--)
            {
                if ( somScript._channels[i].clip == somScript.clips[21] )
                {
                    somScript._channels[i].volume = 1;
                }
            }
		}else{
			
			for(int i = somScript.channelCount -1 ; 0 <= i ; i--)
            {
                if ( somScript._channels[i].clip == somScript.clips[21] )
                {
                    somScript._channels[i].volume = 0;
                }
            }
		}
		
		if(mostrandoScoreInsano){
			
			//--------------Aqui começa a tela de score Insano ----------------
			Camera.mainCamera.animation.CrossFade("@CameraIdle");
			comecaInsane();
			
				if(once){
					
					if(countndo < incrementaScore){
						somMoeda = true;
						// Half the level screen's rate: 1000 points per second.
						countndo += 5 * Time.deltaTime * 200;
						score = Mathf.FloorToInt(countndo);
				
					}else{
						somMoeda = false;
						score = incrementaScore;
					}
					
				}
		}
	}
	
	/// <summary>
	/// Adds the base points times the combo: 15 at combo 3 adds 45.
	/// </summary>
	public void PlusScore(int mais, int comboX){
		incrementaScore+= (mais * comboX);
	}
	
	/// <summary>
	/// Destroys the star objects that ShowScore instantiated and recorded.
	/// </summary>
	public void DestroiLista(){
		
		for(int i = 0; i < listaDestroy.Count; i++)
		{
			Destroy(listaDestroy[i].gameObject);
		}
	}
	
	public void GerenciaFoffysDestruidos()
	{
		foffysDestruidos++;
		// The unbraced if takes the whole if/else as its body, so nothing happens until the count
		// is reached in a started game; each later call decides again.
		if(scriptMenu.gameStarted && foffysDestruidos >= scriptMenu.balloonsCuantity)
			if(incrementaScore >= scriptMenu.objectiveScore){
				mostrandoScore= true;
			}else{
				terminou = true;
			}
	}
	
	void comecaInsane()
	{
		// After the wait this branch runs every frame, but the record check and save run only
		// once, guarded by once.
		if(esperaSegundos <3){
			esperaSegundos+= Time.deltaTime;
		}else{
			desligaHud = true;		
			telaScore.SetActive(true);
			telaScore.renderer.material.mainTexture = scoreInsane;
			
			if(!once)
			{
				proxNivel.renderer.enabled = false;
				proxNivel.collider.enabled = false;
				
				// A record is judged against scriptMenu.highScore; the new total goes into the
				// level's slot and all data is saved.
				if(scriptMenu.highScore < incrementaScore ){
					
					novoRecorde = true;
					if(scriptMenu.idiomaStatus == MenuManipulator.StatusIdioma.Portugues){
						recordeB.text = "Novo recorde!";
						recordeV.text = "Novo recorde!";
					}else{
						recordeB.text = "New high score!";
						recordeV.text = "New high score!";
					}
					
					nRecorde.animation.Play("nivelConcluido");
					listaMelhores[scriptMenu.level] = incrementaScore;
					
					SaveData();
				}
				
				countndo = 0;
				once = true;
			}
		}
	}
	
	public void TerminaInsane()
	{
		finalInsane++;
		// The 20th call starts the insane result screen, the same 20 that newUiHud subtracts
		// finalInsane from.
		if(finalInsane >=20){
			mostrandoScoreInsano = true;
		}
	}
	
	
	void ShowScore()
	{
		
		// After the 3-second wait the setup below runs once, since it ends by setting once.
		if(esperaSegundos <3){
			esperaSegundos+= Time.deltaTime;
		}else if(!once){
			desligaHud = true;
					
			
			telaScore.SetActive(true);
			telaScore.renderer.material.mainTexture = scoreNivels;
			
			
			if(scriptMenu.idiomaStatus == MenuManipulator.StatusIdioma.Portugues){
				nivelB.text = "Nivel " + scriptMenu.level.ToString() + " concluido!";
				nivelV.text = "Nivel " + scriptMenu.level.ToString() + " concluido!";
			}else{
				nivelB.text = "Level " + scriptMenu.level.ToString() + " Cleared!";
				nivelV.text = "Level " + scriptMenu.level.ToString() + " Cleared!";
			}

			
			
			// Picks one of three sounds by the margin over the goal: with a goal of 155, a total
			// of 240 is at least 230 and below 305, so sound 25 plays; somUmaVez2 lets only the
			// first match play.
			if(incrementaScore >= scriptMenu.objectiveScore && incrementaScore < scriptMenu.objectiveScore + 75 && !somUmaVez2){
				somScript.PlaySound(24, false,1F);
				somUmaVez2 = true;
			}
			if(incrementaScore >= scriptMenu.objectiveScore + 75 && incrementaScore < scriptMenu.objectiveScore + 150 && !somUmaVez2){
				somScript.PlaySound(25, false,1F);
				somUmaVez2 = true;
			}
			if(incrementaScore >= scriptMenu.objectiveScore + 150 && !somUmaVez2){
				somScript.PlaySound(26, false,1F);
				somUmaVez2 = true;
			}
	
			if(incrementaScore >= scriptMenu.objectiveScore){
				// The next padlock is unlocked only on the first clear of a level, when its best
				// is still 0, and destroiCadeado stops at 45 so the index stays within the 46
				// padlocks.
				if(destroiCadeado <45 && melhorAtual == 0)
				{
					destroiCadeado++;
				}
				Destroy(cadeadosObjts[destroiCadeado].gameObject);
				proxNivel.renderer.material.mainTexture = TxtProxNivel;
				proxNivel.renderer.enabled = true;
				proxNivel.collider.enabled = true;
				if(scriptMenu.highScore < incrementaScore ){
					
					novoRecorde = true;
					
					if(scriptMenu.idiomaStatus == MenuManipulator.StatusIdioma.Portugues){
						recordeB.text = "Novo recorde!";
						recordeV.text = "Novo recorde!";
					}else{
						recordeB.text = "New high score!";
						recordeV.text = "New high score!";
					}
					
					nRecorde.animation.Play("nivelConcluido");
					listaMelhores[scriptMenu.level] = incrementaScore;
					
					SaveData();
				}
			}else{
				proxNivel.renderer.enabled = false;
				proxNivel.collider.enabled = false;
			}

			
			// Stars are cumulative: with a goal of 155, a total of 180 passes 155 and 170.5 but
			// not 186, so two star objects appear and SetStar is called with 1 and then 2. Each
			// instance goes into listaDestroy for DestroiLista.
			if(incrementaScore >= scriptMenu.objectiveScore){
				GameObject Estrela01 =  (GameObject)Instantiate(objetosScore[0]);
				Estrela01.transform.position = posicoes[0].position;
				listaDestroy.Add(Estrela01);
				
				estrelaProv = estrelasObj[scriptMenu.level];
				estrelaScript = estrelaProv.GetComponent<Stars>();
				estrelaScript.SetStar(1);
			}
			if(incrementaScore >= scriptMenu.objectiveScore*1.1F){
				GameObject Estrela02 =  (GameObject)Instantiate(objetosScore[1]);
				Estrela02.transform.position = posicoes[1].position;
				listaDestroy.Add(Estrela02);
				
				estrelaProv = estrelasObj[scriptMenu.level];
				estrelaScript = estrelaProv.GetComponent<Stars>();
				estrelaScript.SetStar(2);
			}
			if(incrementaScore >= scriptMenu.objectiveScore*1.2F){
				GameObject Estrela03 =  (GameObject)Instantiate(objetosScore[2]);
				Estrela03.transform.position = posicoes[2].position;
				listaDestroy.Add(Estrela03);
				
				estrelaProv = estrelasObj[scriptMenu.level];
				estrelaScript = estrelaProv.GetComponent<Stars>();
				estrelaScript.SetStar(3);
			}
			
			// Zeroing countndo makes Update count the score up from 0, and once stops this block
			// from repeating.
			countndo = 0;
			once = true;
			
		
			
		}
	}
	
	public void salvar()
	{
		// Public entry point so that other scripts can persist data.
		SaveData();	
	}
	private void SaveData()
	{
		
		// Each best is stored under "highScore" plus its index, followed by the unlock and
		// continue counts; Flush writes them out.
		for(int i =0;i<listaMelhores.Count;i++){
		PlayerPrefs.SetInt("highScore" + i, listaMelhores[i]);
		}
		PlayerPrefs.SetInt("destroyer", destroiCadeado);
		PlayerPrefs.SetInt("foffys", foffysContinua);
		

		PlayerPrefs.Flush();
	}
	
	
	private void LoadData()
	{
		
		// The inspector-set length of listaMelhores decides how many bests are read.
		for(int i =0;i<listaMelhores.Count;i++){
			listaMelhores[i] = PlayerPrefs.GetInt("highScore"+i);
		}
		
		destroiCadeado = PlayerPrefs.GetInt("destroyer");
		foffysContinua = PlayerPrefs.GetInt("foffys");
		
	}
	
	
	
	
}
