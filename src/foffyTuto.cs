/*
 * Runs a tutorial balloon. It keeps its collider off and moves the tutorial from Feed to Arraste
 * once it rises to y of at least -5.5. While the game runs it turns the Animator's Arraste flag on
 * during Arraste, then switches it off and enables the collider during Estoure.
 */
using UnityEngine;
using System.Collections.Generic;

public class foffyTuto : MonoBehaviour {

	RaycastHit hit;
	MenuManipulator scriptMenu;
	LayerMask mascaraAma = 0x0800; //Power-up Amarelo foffyAmarelo
	LayerMask mascaraVer = 0x1200; // Power-up Vermelho foffyVerdeVermelho
	public Collider[] arrayListAma;
	public Animator anim;
	public string idFoffy;
	public List<GameObject> feedbackTuto;
	public float posicaoY;

	// Use this for initialization
	void Start () {
		// Off so the balloon cannot be hit before the Estoure phase.
		collider.enabled = false;
		scriptMenu = Camera.main.GetComponent<MenuManipulator> ();
		anim = GetComponent<Animator>();
				
		}
	
	// Update is called once per frame
	void Update () {

		arrayListAma = Physics.OverlapSphere(transform.position,3f, mascaraAma);
		posicaoY = transform.position.y;

		if(scriptMenu.jogoStatus == MenuManipulator.StatusGame.Tutorial && scriptMenu.tutoStatus == MenuManipulator.StatusTutorial.Feed){

			// Only the Feed phase advances here, so later phases are not overwritten.
			if(posicaoY >= -5.5){
				scriptMenu.tutoStatus = MenuManipulator.StatusTutorial.Arraste;
			}

		}
		if(scriptMenu.gameStarted){

			if(scriptMenu.tutoStatus == MenuManipulator.StatusTutorial.Arraste){

				anim.SetBool("Arraste", true);
			}

			if(scriptMenu.tutoStatus == MenuManipulator.StatusTutorial.Estoure){
				collider.enabled = true;
				anim.SetBool("Arraste", false);
			}



		}
	}
}
