/*
 * Moves a single balloon and sets its look and speed cap. On spawn it may pick a random texture,
 * schedule its own destruction, or shrink according to the menu's timerBalloons. Each frame it
 * chooses acelMax from the tutorial phase, level, survivor score or start screen, with later
 * blocks overriding earlier ones. It then raises aceleracao toward that cap and moves along its up
 * axis. Triggers on layer 2 swap the face texture, and destruction plays a sound and reports to
 * the score script.
 */
using UnityEngine;

public class foffy : MonoBehaviour {
	
	RaycastHit hit;
	MenuManipulator scriptMenu;
	GameObject score;
	public SoundManager scriptSom;
	FaceManager gerRostinho;
	int somExplosao;
	public scoreScript scriptScore;
	public Collider[] arrayList;
	LayerMask mascaraCabeca = 0x0200; // Apenas as cabeças dos foffys

	public Texture2D foffyRosa;
	public Texture2D foffyVerde;
	public Texture2D foffyRoxo;
	public Texture2D foffyAmarelo;
	
	//----------------
	
	public int corAleatoriaSeeker;
	public float aceleracao;
	public float acelMax;

	public string idFoffy;

	//----------------

	public float teste;
	public float aleatorio;


	// Use this for initialization
	void Start () {
		
		gerRostinho = GetComponentInChildren<FaceManager>();
		
		scriptMenu = Camera.main.GetComponent<MenuManipulator> ();
		scriptSom = Camera.main.GetComponent<SoundManager> ();
		score = GameObject.FindWithTag("Score");
		scriptScore = score.GetComponent<scoreScript>(); 


		acelMax = 0.5f;
		// Starts negative, so the balloon first moves against its up axis and speeds up by 1 per
		// second; with acelMax 0.5 it needs 1.5 seconds to reach the cap.
		aceleracao = -1f;

		if(idFoffy == "seeker"){
			// Integer Random.Range excludes the upper bound, giving 0 to 3.
			corAleatoriaSeeker = Random.Range(0, 4);

			if (corAleatoriaSeeker == 0){
				renderer.material.mainTexture = foffyRosa;
			}

			else if(corAleatoriaSeeker == 1){
				renderer.material.mainTexture = foffyAmarelo;
			}	
			else if(corAleatoriaSeeker == 2){
				renderer.material.mainTexture = foffyRoxo;
			}
			else if(corAleatoriaSeeker == 3){
				renderer.material.mainTexture = foffyVerde;
			}
		}

		if(idFoffy == "conversor"){
			// Conversor balloons remove themselves after 7 seconds.
			Destroy(this.gameObject, 7);
		}

		if(scriptMenu.level >= 1){
			
			// Applied once at spawn: timerBalloons strictly between 1 and 3 shrinks by 0.2, 1 or
			// below by 0.4, and 3 or above leaves the scale unchanged.
			if(scriptMenu.timerBalloons > 1 && scriptMenu.timerBalloons < 3){
				if(idFoffy == "rosa" || idFoffy == "roxo" || idFoffy == "verde" || idFoffy == "amarelo"){
					transform.localScale -= new Vector3(0.2f, 0.2f, 0.0f);
				}
			}
			else if(scriptMenu.timerBalloons <= 1){
				if(idFoffy == "rosa" || idFoffy == "roxo" || idFoffy == "verde" || idFoffy == "amarelo"){
					transform.localScale -= new Vector3(0.4f, 0.4f, 0.0f);
				}
			}
		}

		// Height threshold used only in the Arraste tutorial phase.
		aleatorio = Random.Range (0.0f, 0.3f);
	}
	
	// Update is called once per frame
	void Update () {
		teste = transform.position.y;
	
		//----------------------INTRODUCAO TUTORIAL------------------------
		if (scriptMenu.tutoStatus == MenuManipulator.StatusTutorial.Arraste){

			// Below the threshold the cap is re-rolled each frame; above it the balloon is stopped
			// by zeroing both speed and cap.
			if(teste <= aleatorio){
					acelMax = UnityEngine.Random.Range(0.2f, 0.4f);
				}
			else{
					aceleracao = 0f;
					acelMax = 0f;
			}

		}


		if(scriptMenu.gameStarted){
			
			//LEVEL 1
			if (scriptMenu.level == 1){
			}
			
			//LEVEIS 2 AO 4
			if(scriptMenu.level == 2 || scriptMenu.level == 3 || scriptMenu.level == 4){
				
				// Re-rolled every frame, so the cap jitters within the range.
				acelMax = UnityEngine.Random.Range(0.5f, 0.7f);
			}
			//LEVEIS 5 AO 10
			if(scriptMenu.level >= 5 && scriptMenu.level < 10){
				
				acelMax = UnityEngine.Random.Range(0.7f, 1.0f);
				if (idFoffy == "bomba"){
					acelMax = 0.5f;
				}
			}
			if(scriptMenu.level >= 10){
				if(idFoffy == "charada"){
					
					// Collects colliders within radius 3 that match mascaraCabeca, refreshed each
					// frame.
					arrayList = Physics.OverlapSphere(transform.position, 3f, mascaraCabeca);
				}
				// Each balloon writes the global time scale every frame while the game is
				// unpaused, 0.3 during bullet time.
				if(!scriptMenu.pause){
					if(scriptMenu.bulletTime){
						Time.timeScale = 0.3f;
					}	else {
						Time.timeScale = 1.0f;
					}
				}
				
				acelMax = UnityEngine.Random.Range(0.7f, 1.0f);
				if (idFoffy == "conversor"){
					acelMax = 4f;
				}
				if (idFoffy == "pega"){
					acelMax = 4f;
				}
				if (idFoffy == "bomba"){
					acelMax = 0.5f;
				}
			}
		}
		
		// Below 1000 all types get 0.5 to 0.7; from 1000 conversor and pega get 4, bomba 0.5 and
		// the rest 0.7 to 1.0; from 3500 the rest get 1.5 to 2.0. Example: a rosa at score 1200
		// gets 0.7 to 1.0.
		if(scriptMenu.survivorMode){
			if(scriptMenu.scriptScore.incrementaScore < 500){
				acelMax = UnityEngine.Random.Range(0.5f, 0.7f);
			}
			if(scriptMenu.scriptScore.incrementaScore >= 500 && scriptMenu.scriptScore.incrementaScore < 1000){
				acelMax = UnityEngine.Random.Range(0.5f, 0.7f);
			}
			if(scriptMenu.scriptScore.incrementaScore >= 1000 && scriptMenu.scriptScore.incrementaScore < 1500){
				if (idFoffy == "conversor" || idFoffy == "pega"){
					acelMax = 4f;
				}else if (idFoffy == "bomba"){
					acelMax = 0.5f;
				}else{
					acelMax = UnityEngine.Random.Range(0.7f, 1.0f);
				}
			}
			if(scriptMenu.scriptScore.incrementaScore >= 1500 && scriptMenu.scriptScore.incrementaScore < 2000){
				if (idFoffy == "conversor" || idFoffy == "pega"){
					acelMax = 4f; //velocidade foffy conversor
				}else if (idFoffy == "bomba"){
					acelMax = 0.5f;
				}else{
					acelMax = UnityEngine.Random.Range(0.7f, 1.0f);
				}
			}
			if(scriptMenu.scriptScore.incrementaScore >= 2000 && scriptMenu.scriptScore.incrementaScore < 2500){
				if (idFoffy == "conversor" || idFoffy == "pega"){
					acelMax = 4f; //velocidade foffy conversor
				}else if (idFoffy == "bomba"){
					acelMax = 0.5f;
				}else{
					acelMax = UnityEngine.Random.Range(0.7f, 1.0f);
				}
			}
			if(scriptMenu.scriptScore.incrementaScore >= 2500 && scriptMenu.scriptScore.incrementaScore < 3000){
				if (idFoffy == "conversor" || idFoffy == "pega"){
					acelMax = 4f; //velocidade foffy conversor
				}else if (idFoffy == "bomba"){
					acelMax = 0.5f;
				}else{
					acelMax = UnityEngine.Random.Range(0.7f, 1.0f);
				}
			}
			if(scriptMenu.scriptScore.incrementaScore >= 3000 && scriptMenu.scriptScore.incrementaScore < 3500){
				if (idFoffy == "conversor" || idFoffy == "pega"){
					acelMax = 4f; //velocidade foffy conversor
				}else if (idFoffy == "bomba"){
					acelMax = 0.5f;
				}else{
					acelMax = UnityEngine.Random.Range(0.7f, 1.0f);
				}
			}
			if(scriptMenu.scriptScore.incrementaScore >= 3500){

				if (idFoffy == "conversor" || idFoffy == "pega"){
					acelMax = 4f; //velocidade foffy conversor
				}else if (idFoffy == "bomba"){
					acelMax = 0.5f;
				}else{
					acelMax = UnityEngine.Random.Range(1.5f, 2.0f);
				}
			}
		}
		
		//------TELA DE INICIO
		if(!scriptMenu.gameStarted && !scriptMenu.survivorMode){
			// Start screen applies only when neither normal play nor survivor mode is on.
			acelMax = UnityEngine.Random.Range(0.5f, 0.7f);
			if (idFoffy == "conversor"){
				acelMax = 4f;
			}
			if (idFoffy == "pega"){
				acelMax = 4f;
			}
		}
		
		// Speed only grows, so if acelMax drops below the current speed the balloon keeps that
		// speed.
		if(aceleracao < acelMax){
			aceleracao += Time.deltaTime;
		}
		// The two negations cancel, moving the balloon along its own up axis.
		transform.position -= transform.up*-aceleracao*Time.deltaTime;
		transform.Rotate (new Vector3 (0, 0, 0), 1);
	}
	
	void OnTriggerEnter (Collider c){

		if(idFoffy == "rosa" || idFoffy == "roxo" || idFoffy == "amarelo" || idFoffy == "verde"){

			if(c.collider.gameObject.layer == 2 ){
				
				Debug.Log("Entrou gatilho");
				
				// Random face index 0 to 5, so facesList needs at least six entries.
				gerRostinho.i = Random.Range(0, 6);
				
				gerRostinho.gameObject.renderer.material.mainTexture = gerRostinho.facesList[gerRostinho.i];
				
			}
		}
	}

	void OnTriggerExit (Collider c){

		if(idFoffy == "rosa" || idFoffy == "roxo" || idFoffy == "amarelo" || idFoffy == "verde"){
			if(c.collider.gameObject.layer == 2 ){
		
				// Exiting also picks a random face, which may repeat the current one.
				gerRostinho.i = Random.Range(0, 6);
				
				gerRostinho.gameObject.renderer.material.mainTexture = gerRostinho.facesList[gerRostinho.i];
			
			}
		}
	}
		
	void OnDestroy(){
		// Bombs play sound 31; every other type plays a random sound from 2 to 5.
		if(idFoffy == "bomba"){
			scriptSom.PlaySound(31, false, 0.7f);
		}else {
			somExplosao = UnityEngine.Random.Range(2, 6);
			scriptSom.PlaySound (somExplosao, false, 0.7f);
		}

		// Destruction counts toward the score only in play and not while resetting.
		if (scriptMenu.gameStarted && !scriptMenu.resetando){

			scriptScore.GerenciaFoffysDestruidos();

		}
	}
}
