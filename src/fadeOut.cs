/*
 * Runs the intro sequence: the first left click clears the language-select flag, and a click on a
 * language button sets the language and starts a chain of coroutines. The chain fades the two flag
 * materials, destroys the flag buttons and texts, fades the intro material, waits, plays the
 * audio, fades the overlay in and out, then moves this object. Every coroutine shares the timer
 * and teste fields. Audio volume is also set each frame from the menu script's flags.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]

public class fadeOut : MonoBehaviour {
	public Material inicioMaterial;
	public Material dorneRenMaterial;
	public Material FadeOutMaterial;
	public Material brasilMaterial;
	public Material euaMaterial;
	/// <summary>
	/// Alpha written by the current fade step, 1 - timer or 2 - timer.
	/// </summary>
	public float teste;
	/// <summary>
	/// Shared by all fade coroutines; idiomaFadeOut and InicioFadeOut never reset it, so the second
	/// continues from where the first stopped.
	/// </summary>
	public float timer;
	public GameObject logoYs;
	public GameObject posLogo;
	public GameObject brasilBto;
	public GameObject euaBto;
	public GameObject portText;
	public GameObject inglesText;
	public MenuManipulator menuScript;
	RaycastHit hit;
	public IdBotoes buttonPressed;
	
	void Start () {
		menuScript = Camera.main.GetComponent<MenuManipulator>();

		inicioMaterial.SetColor("_Color", new Color( 0.0f, 0.0f, 0.0f, 255 ));
		FadeOutMaterial.SetColor("_Color", new Color( 0.0f, 0.0f, 0.0f, 0.0f ));

		menuScript.idiomaEsc = true;
	}
	
	void Update () {

	if (menuScript.gameStarted){
		GetComponent<AudioSource>().volume = 0.5f;
	}else {
		GetComponent<AudioSource>().volume = 1;
	}

	// Checked after the volume choice above so muting or pausing overrides both 0.5 and 1.
	if (menuScript.soundOnOff || menuScript.pause){
		GetComponent<AudioSource>().volume = 0;
	}


	if(Input.GetMouseButtonDown(0)){
			
			// Cleared on any left click, even one that hits no button.
			menuScript.idiomaEsc = false;
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
				// Only colliders carrying IdBotoes count; other hits are ignored.
				if(Physics.Raycast(ray, out hit))
				if(hit.collider.gameObject.GetComponent<IdBotoes>() != null){
				
				buttonPressed = hit.collider.gameObject.GetComponent<IdBotoes>();
				

				if(buttonPressed.id == "idPort"){

					menuScript.idiomaStatus = MenuManipulator.StatusIdioma.Portugues;
					// Restarts the chain on a repeated click, but timer is not reset, so the fade
					// resumes at its current value.
					StopAllCoroutines();
					StartCoroutine(idiomaFadeOut());
					
				}

				if (buttonPressed.id == "idIngles"){

					menuScript.idiomaStatus = MenuManipulator.StatusIdioma.Ingles;
					StopAllCoroutines();
					StartCoroutine(idiomaFadeOut());
					
				}
			}
		}
	}

	IEnumerator idiomaFadeOut(){
			// Example: timer 0.25 gives alpha 0.75; the loop ends once timer reaches 1.
			while (timer < 1.0f) {
            timer += Time.deltaTime;  
            teste = 1 - timer;
            brasilMaterial.SetColor("_Color", new Color(0.0f,0.0f,0.0f, teste));
			euaMaterial.SetColor("_Color", new Color(0.0f,0.0f,0.0f, teste));
            yield return null;
			}

		Destroy(brasilBto);
		Destroy(euaBto);
		Destroy(portText);
		Destroy(inglesText);		

		StartCoroutine(InicioFadeOut());
	}
	
	
	
	IEnumerator InicioFadeOut(){
		// Stays true until FinalFadeOut clears it.
		menuScript.introYS = true;

		// Timer starts near 1 here, so this fade lasts about one second, alpha going from about 1
		// down to 0.
		while (timer < 2.0f) {
            timer += Time.deltaTime;  
            teste = 2 - timer;
            inicioMaterial.SetColor("_Color", new Color(0.0f,0.0f,0.0f, teste));
            yield return null;
		}

		StartCoroutine(MiveRaFadeOut());
	}
	
	IEnumerator MiveRaFadeOut() {
		// Reset, so this loop is a plain two-second wait.
		timer = 0;
		while (timer < 2.0f) {
			timer += Time.deltaTime;  
			yield return null;
		}
		
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().Play(44100);
		StartCoroutine(FinalFadeIn());
		
	}

	IEnumerator FinalFadeIn() {
		timer = 0;
		while (timer < 2.0f) {
			timer += Time.deltaTime;
			teste = 2 - timer;
			// Alpha rises as timer/2, from 0 toward 1 over two seconds.
			FadeOutMaterial.SetColor("_Color", new Color(0.0f, 0.0f, 0.0f, timer/2));
			yield return null;
		}
		
		// Started from this component, so the next fade keeps running after logoYs is destroyed.
		StartCoroutine(FinalFadeOut());
		Destroy( logoYs );
	}
	
	IEnumerator FinalFadeOut() {
		timer = 0;
		menuScript.introYS = false;
		
		while (timer < 2.0f) {
			timer += Time.deltaTime;
			teste = 2 - timer;
			FadeOutMaterial.SetColor("_Color", new Color(0.0f, 0.0f, 0.0f, teste));
			yield return null;
		}
		// Moves this object to posLogo almost instantly through iTween.
		iTween.MoveTo(this.gameObject, posLogo.transform.position, 0.001f);
	}
}
