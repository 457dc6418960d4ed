using System.Collections.Generic;
using UnityEngine;

public class gerenciadorFoffy : MonoBehaviour {

	public List<GameObject> listaFoffy;
	/// <summary>
	/// Every instance this script creates; DestroiTodosFoffys destroys the objects but never
	/// removes entries, so destroyed references stay in the list.
	/// </summary>
	public List<GameObject> todosFoffy;
	public List<GameObject> foffyRoxo;
	public List<GameObject> foffyAmarelo;
	public List<GameObject> foffyRosa;
	public List<GameObject> foffyVerde;
	public List<GameObject> foffyAmareloTuto;
	public List<GameObject> foffyVerdeTuto;
	public GameObject foffyParticula;
	/// <summary>
	/// Chain count shared by all four Destroi methods; it rises with each live foffy destroyed and
	/// is not reset between calls.
	/// </summary>
	public int multiplicaScore;
	public int calculaScore;
	public int quantidade;
	public int contaFoffy;
	/// <summary>
	/// Foffys spawned this round in game mode; once it reaches balloonsCuantity, spawning stops.
	/// </summary>
	public int conta;
	private int extraBomAleatorio;
	private int aleatorio;
	public bool paraTimer;
	/// <summary>
	/// Seconds between spawns: 6 from Start, replaced by timerBalloons on load, and lowered by
	/// survivor score bands.
	/// </summary>
	public float finalTimer;
	private float timer;
	public List<Texture2D> particulas;
	private MenuManipulator menuScript;

	void Start () {
		menuScript = Camera.main.GetComponent<MenuManipulator> ();
		finalTimer = 6;
			// Only indices 0 to 3, 11 and 12 create an instance here. For any other index, the
			// line below moves the most recently added instance again.
			for(int p = 0; p < listaFoffy.Count; p++){
			if(p == 0){
				GameObject inst0 = Instantiate (listaFoffy[0]) as GameObject;
				foffyRoxo.Add(inst0);
				todosFoffy.Add(inst0);
			}
			if(p == 1){
				GameObject inst1 = Instantiate (listaFoffy[1]) as GameObject;
				foffyVerde.Add(inst1);
				todosFoffy.Add(inst1);
			}
			if(p == 2){
				GameObject inst2 = Instantiate (listaFoffy[2]) as GameObject;
				foffyRosa.Add(inst2);
				todosFoffy.Add(inst2);
			}
			if(p == 3){
				GameObject inst3 = Instantiate (listaFoffy[3]) as GameObject;
				foffyAmarelo.Add(inst3);
				todosFoffy.Add(inst3);
			}
			if(p == 11){
				GameObject inst11 = Instantiate (listaFoffy[11]) as GameObject;
				
				foffyAmareloTuto.Add(inst11);
				todosFoffy.Add(inst11);
			}
			if(p == 12){
				GameObject inst12 = Instantiate (listaFoffy[12]) as GameObject;
				foffyVerdeTuto.Add(inst12);
				todosFoffy.Add(inst12);
			}
			
			// Random x within 10 units either side of this object and y within 0.1 of it, on z 0.
			todosFoffy[todosFoffy.Count - 1].transform.position = new Vector3(Random.Range(transform.position.x - 10, transform.position.x + 10), Random.Range(transform.position.y - 0.1f, transform.position.y + 0.1f), 0);
		}
	}
	void Update () {

		// While a level loads, every foffy is cleared and the round counters and interval are
		// reloaded from the menu. The timer stays stopped unless the game and survivor mode are
		// both active.
		if(menuScript.loading || menuScript.loadingSurvivor){
			DestroiTodosFoffys();
			timer = 0;		
			contaFoffy = menuScript.balloonsCuantity;
			conta = 0;
			finalTimer = menuScript.timerBalloons;
			// The checks below run after this one in the same frame and can override paraTimer
			// again.
			if(!menuScript.gameStarted || !menuScript.survivorMode){
				paraTimer = true;
			}
		}
		if(menuScript.survivorMode){
			
			// In survivor mode, a finalInsane of 20 or more clears the field and halts spawning.
			if(menuScript.scriptScore.finalInsane >= 20){
				DestroiTodosFoffys();
				paraTimer = true;
			}
			else{
				paraTimer = false;
			}
		}

		// Game mode keeps spawning until conta reaches balloonsCuantity. For example, with 10
		// balloons the timer stops after the tenth spawn.
		if(menuScript.gameStarted){
			if(conta < menuScript.balloonsCuantity){
				paraTimer = false;
			}
			else{
				paraTimer = true;
			}
		}
		
		// Outside both modes the spawner always runs, so foffys keep appearing on the menu.
		if(!menuScript.gameStarted && !menuScript.survivorMode){
		
			paraTimer = false;
		}
		
		if(paraTimer == false){
		menuScript.resetando = false;
			// The spawn happens on the frame after timer reaches finalTimer, and timer is then
			// reset to 0. With finalTimer 6, a spawn comes roughly every 6 seconds.
			if(timer < finalTimer){
				timer += Time.deltaTime;
			}
			else{
				
				if(menuScript.gameStarted){
					// Integer Random.Range excludes its maximum, so levels below 2 pick 11 or 12,
					// and levels 2 to 4 pick 0 to 3.
					if(menuScript.level < 2){
						aleatorio = Random.Range(11, 13);
					}
					if(menuScript.level >= 2 && menuScript.level < 5){
						aleatorio = Random.Range(0, 4);
					}
					if(menuScript.level >= 5){
						// The special branch is taken when extraBomAleatorio, drawn from 0 to 19,
						// is 10, 15 or 16, about 3 spawns in 20. Otherwise an ordinary colour from
						// 0 to 3 is chosen.
						extraBomAleatorio = Random.Range(0, 20);
						if(extraBomAleatorio == 10 || extraBomAleatorio == 20 || extraBomAleatorio == 15 || extraBomAleatorio == 16){
							// Each five-level band widens the special range by one index. Levels 5
							// to 9 give only 4, levels 10 to 14 give 4 or 5, and levels 35 to 45
							// give 4 to 10. Above 45, aleatorio keeps its previous value.
							if(menuScript.level >= 5 && menuScript.level < 10){
								aleatorio = 4;
							}
							if(menuScript.level >= 10 && menuScript.level < 15){
								aleatorio = Random.Range(4, 6);
							}
							if(menuScript.level >= 15 && menuScript.level < 20){
								aleatorio = Random.Range(4, 7);
							}
							if(menuScript.level >= 20 && menuScript.level < 25){
								aleatorio = Random.Range(4, 8);
							}
							if(menuScript.level >= 25 && menuScript.level < 30){
								aleatorio = Random.Range(4, 9);
							}
							if(menuScript.level >= 30 && menuScript.level < 35){
								aleatorio = Random.Range(4, 10);
							}
							if(menuScript.level >= 35 && menuScript.level <= 45){
								aleatorio = Random.Range(4, 11);
							}
						}
						else{
							aleatorio = Random.Range(0, 4);
						}
					}
				}
				
				// Survivor mode uses incrementaScore bands in the same pattern and shortens
				// finalTimer as the score grows. The new interval takes effect from the next
				// spawn.
				if(menuScript.survivorMode){
					// Below 500, only colours 0 to 3 appear, and finalTimer keeps its loaded
					// value.
					if(menuScript.scriptScore.incrementaScore < 500){
						aleatorio = Random.Range (0, 4);
					}
					if(menuScript.scriptScore.incrementaScore >= 500 && menuScript.scriptScore.incrementaScore < 1000){
						finalTimer = 2;
						extraBomAleatorio = Random.Range(0, 20);
						if(extraBomAleatorio == 10 || extraBomAleatorio == 20 || extraBomAleatorio == 15 || extraBomAleatorio == 16){
							aleatorio = 4;
						}
						else{
							aleatorio = Random.Range (0, 4);
						}
					}
					// The 1000 to 1999 bands set no interval, so the 2 seconds from the previous
					// band carries on.
					if(menuScript.scriptScore.incrementaScore >= 1000 && menuScript.scriptScore.incrementaScore < 1500){
						extraBomAleatorio = Random.Range(0, 20);
						if(extraBomAleatorio == 10 || extraBomAleatorio == 20 || extraBomAleatorio == 15 || extraBomAleatorio == 16){
							aleatorio = Random.Range(4, 6);
						}
						else{
							aleatorio = Random.Range (0, 4);
						}
					}
					if(menuScript.scriptScore.incrementaScore >= 1500 && menuScript.scriptScore.incrementaScore < 2000){
						extraBomAleatorio = Random.Range(0, 20);
						if(extraBomAleatorio == 10 || extraBomAleatorio == 20 || extraBomAleatorio == 15 || extraBomAleatorio == 16){
							aleatorio = Random.Range(4, 7);
						}
						else{
							aleatorio = Random.Range (0, 4);
						}
					}
					if(menuScript.scriptScore.incrementaScore >= 2000 && menuScript.scriptScore.incrementaScore < 2500){
						finalTimer = 1.7f;
						extraBomAleatorio = Random.Range(0, 20);
						if(extraBomAleatorio == 10 || extraBomAleatorio == 20 || extraBomAleatorio == 15 || extraBomAleatorio == 16){
							aleatorio = Random.Range(4, 8);
						}
						else{
							aleatorio = Random.Range (0, 4);
						}
					}
					if(menuScript.scriptScore.incrementaScore >= 2500 && menuScript.scriptScore.incrementaScore < 3000){
						finalTimer = 1.5f;
						extraBomAleatorio = Random.Range(0, 20);
						if(extraBomAleatorio == 10 || extraBomAleatorio == 20 || extraBomAleatorio == 15 || extraBomAleatorio == 16){
							aleatorio = Random.Range(4, 9);
						}
						else{
							aleatorio = Random.Range (0, 4);
						}
					}
					if(menuScript.scriptScore.incrementaScore >= 3000 && menuScript.scriptScore.incrementaScore < 3500){
						finalTimer = 1.5f;
						extraBomAleatorio = Random.Range(0, 20);
						if(extraBomAleatorio == 10 || extraBomAleatorio == 20 || extraBomAleatorio == 15 || extraBomAleatorio == 16){
							aleatorio = Random.Range(4, 10);
						}
						else{
							aleatorio = Random.Range (0, 4);
						}
					}
					if(menuScript.scriptScore.incrementaScore >= 3500){
						finalTimer = 1;
						extraBomAleatorio = Random.Range(0, 20);
						if(extraBomAleatorio == 10 || extraBomAleatorio == 20 || extraBomAleatorio == 15 || extraBomAleatorio == 16){
							aleatorio = Random.Range(4, 11);
						}
						else{
							aleatorio = Random.Range (0, 4);
						}
					}
					// This overlaps the 3500 band, so from 4000 up this block runs last and its
					// 0.5 second interval wins. For example, at 4200 both blocks run and the
					// interval ends at 0.5.
					if(menuScript.scriptScore.incrementaScore >= 4000){
						finalTimer = 0.5f;
						extraBomAleatorio = Random.Range(0, 20);
						if(extraBomAleatorio == 10 || extraBomAleatorio == 20 || extraBomAleatorio == 15 || extraBomAleatorio == 16){
							aleatorio = Random.Range(4, 11);
						}
						else{
							aleatorio = Random.Range (0, 4);
						}
					}
					
				}
				// In the menu, any of the first nine prefabs, 0 to 8, can appear.
				if(!menuScript.gameStarted && !menuScript.survivorMode){
					aleatorio = Random.Range(0, 9);
				}
				
				
				// For each index, the chosen prefab is instantiated at a random point and
				// registered in the matching lists.
				if(aleatorio == 0){
					GameObject inst0 = Instantiate (listaFoffy[0]) as GameObject;
					inst0.transform.position = new Vector3(Random.Range(transform.position.x - 10, transform.position.x + 10), Random.Range(transform.position.y - 0.1f, transform.position.y + 0.1f), 0);
					foffyRoxo.Add(inst0);
					todosFoffy.Add(inst0);
				}
				if(aleatorio == 1){
					GameObject inst1 = Instantiate (listaFoffy[1]) as GameObject;
					inst1.transform.position = new Vector3(Random.Range(transform.position.x - 10, transform.position.x + 10), Random.Range(transform.position.y - 0.1f, transform.position.y + 0.1f), 0);
					foffyVerde.Add(inst1);
					todosFoffy.Add(inst1);
				}
				if(aleatorio == 2){
					GameObject inst2 = Instantiate (listaFoffy[2]) as GameObject;
					inst2.transform.position = new Vector3(Random.Range(transform.position.x - 10, transform.position.x + 10), Random.Range(transform.position.y - 0.1f, transform.position.y + 0.1f), 0);
					foffyRosa.Add(inst2);
					todosFoffy.Add(inst2);
				}
				if(aleatorio == 3){
					GameObject inst3 = Instantiate (listaFoffy[3]) as GameObject;
					inst3.transform.position = new Vector3(Random.Range(transform.position.x - 10, transform.position.x + 10), Random.Range(transform.position.y - 0.1f, transform.position.y + 0.1f), 0);
					foffyAmarelo.Add(inst3);
					todosFoffy.Add(inst3);
				}
				if(aleatorio == 4){
					GameObject inst4 = Instantiate (listaFoffy[4]) as GameObject;
					inst4.transform.position = new Vector3(Random.Range(transform.position.x - 10, transform.position.x + 10), Random.Range(transform.position.y - 0.1f, transform.position.y + 0.1f), 0);
					todosFoffy.Add(inst4);
					
				}
				if(aleatorio == 5){
					GameObject inst5 = Instantiate (listaFoffy[5]) as GameObject;
					inst5.transform.position = new Vector3(Random.Range(transform.position.x - 10, transform.position.x + 10), Random.Range(transform.position.y - 0.1f, transform.position.y + 0.1f), 0);
					todosFoffy.Add(inst5);
				}
				if(aleatorio == 6){
					GameObject inst6 = Instantiate (listaFoffy[6]) as GameObject;
					inst6.transform.position = new Vector3(Random.Range(transform.position.x - 10, transform.position.x + 10), Random.Range(transform.position.y - 0.1f, transform.position.y + 0.1f), 0);
					todosFoffy.Add(inst6);
				}
				if(aleatorio == 7){
					GameObject inst7 = Instantiate (listaFoffy[7]) as GameObject;
					inst7.transform.position = new Vector3(Random.Range(transform.position.x - 10, transform.position.x + 10), Random.Range(transform.position.y - 0.1f, transform.position.y + 0.1f), 0);
					todosFoffy.Add(inst7);
				}
				if(aleatorio == 8){
					GameObject inst8 = Instantiate (listaFoffy[8]) as GameObject;
					inst8.transform.position = new Vector3(Random.Range(transform.position.x - 10, transform.position.x + 10), Random.Range(transform.position.y - 0.1f, transform.position.y + 0.1f), 0);
					todosFoffy.Add(inst8);
				}
				if(aleatorio == 9){
					GameObject inst9 = Instantiate (listaFoffy[9]) as GameObject;
					inst9.transform.position = new Vector3(Random.Range(transform.position.x - 10, transform.position.x + 10), Random.Range(transform.position.y - 0.1f, transform.position.y + 0.1f), 0);
					todosFoffy.Add(inst9);
				}
				if(aleatorio == 10){
					GameObject inst10 = Instantiate (listaFoffy[10]) as GameObject;
					inst10.transform.position = new Vector3(Random.Range(transform.position.x - 10, transform.position.x + 10), Random.Range(transform.position.y - 0.1f, transform.position.y + 0.1f), 0);
					todosFoffy.Add(inst10);
				}
				// Indices 11 and 12 spawn 0.1 to 0.3 above this object and join the regular yellow
				// and green lists, not the tutorial lists used in Start.
				if(aleatorio == 11){
					GameObject inst11 = Instantiate (listaFoffy[11]) as GameObject;
					inst11.transform.position = new Vector3(Random.Range(transform.position.x - 10, transform.position.x + 10), Random.Range(transform.position.y + 0.1f, transform.position.y + 0.3f), 0);
					foffyAmarelo.Add(inst11);
					todosFoffy.Add(inst11);
				}
				if(aleatorio == 12){
					GameObject inst12 = Instantiate (listaFoffy[12]) as GameObject;
					inst12.transform.position = new Vector3(Random.Range(transform.position.x - 10, transform.position.x + 10), Random.Range(transform.position.y + 0.1f, transform.position.y + 0.3f), 0);
					foffyVerde.Add(inst12);
					todosFoffy.Add(inst12);
				}
				
				// Only game-mode spawns count toward the round limit and lower contaFoffy.
				if(menuScript.gameStarted){
					conta ++;
					Resta ();
				}
				timer = 0;
			
			}
		}
	}

	
	/// <summary>
	/// Walks from the last entry down and destroys each object; the list itself is left unchanged.
	/// </summary>
	public void DestroiTodosFoffys(){
		quantidade = todosFoffy.Count - 1;
		for(int a = quantidade; 0 <= a; a--){
			Destroy (todosFoffy[a]);
		}
	}
	/// <summary>
	/// Walks the pink list from the end. Each live entry raises the chain by one and adds 10 times
	/// the chain to calculaScore, so three in a row from 0 give 10, 20 and 30, which is 60 in
	/// total.
	/// </summary>
	public void DestroiRosas(){
		quantidade = foffyRosa.Count - 1;
		for(int a = quantidade; 0 <= a; a--){
			if(foffyRosa[a] != null){
			multiplicaScore ++;
			calculaScore += 10*multiplicaScore;
			
			GameObject clonesDestroySmall = Instantiate(foffyParticula) as GameObject;
			clonesDestroySmall.transform.position = foffyRosa[a].transform.position;
			// Each colour uses its own particle texture: pink 0, green 1, foffyRoxo 2 and yellow
			// 3.
			clonesDestroySmall.renderer.material.mainTexture = particulas[0];
			Destroy (foffyRosa[a]);
			
			}
			else{
				// Destroyed entries compare equal to null in Unity, so a foffy already removed
				// earlier breaks the chain back to 0.
				multiplicaScore = 0;
			}
		}
	}
	
	public void DestroiAzuis(){
		quantidade = foffyRoxo.Count - 1;
		for(int a = quantidade; 0 <= a; a--){
			if(foffyRoxo[a] != null){
			multiplicaScore ++;
			calculaScore += 10*multiplicaScore;
			
			GameObject clonesDestroySmall = Instantiate(foffyParticula) as GameObject;
			clonesDestroySmall.transform.position = foffyRoxo[a].transform.position;
			clonesDestroySmall.renderer.material.mainTexture = particulas[2];
			
			Destroy (foffyRoxo[a]);
			}
			else{
				multiplicaScore = 0;
			}
		}
	}
	
	public void DestroiAmarelos(){
		quantidade = foffyAmarelo.Count - 1;
		for(int a = quantidade; 0 <= a; a--){
			if(foffyAmarelo[a] != null){
			multiplicaScore ++;
			calculaScore += 10*multiplicaScore;
			
			GameObject clonesDestroySmall = Instantiate(foffyParticula) as GameObject;
			clonesDestroySmall.transform.position = foffyAmarelo[a].transform.position;
			clonesDestroySmall.renderer.material.mainTexture = particulas[3];
			Destroy (foffyAmarelo[a]);
			}
			else{
				multiplicaScore = 0;
			}
		}
	}
	
	public void DestroiVerdes(){
		quantidade = foffyVerde.Count - 1;
		for(int a = quantidade; 0 <= a; a--){
			if(foffyVerde[a] != null){
			multiplicaScore ++;
			calculaScore += 10*multiplicaScore;
			// Reading the position after Destroy still works because Unity defers the actual
			// destruction until the end of the frame.
			Destroy (foffyVerde[a]);
			GameObject clonesDestroySmall = Instantiate(foffyParticula) as GameObject;
			clonesDestroySmall.transform.position = foffyVerde[a].transform.position;
			clonesDestroySmall.renderer.material.mainTexture = particulas[1];
			}
			else{
				multiplicaScore = 0;
			}
		}
	}
	/// <summary>
	/// Called once per game-mode spawn, so contaFoffy counts down from balloonsCuantity as foffys
	/// are released.
	/// </summary>
	void Resta(){
		contaFoffy --;
	}
}
