using UnityEngine;

public class gerenciaTxtIdioma : MonoBehaviour {

	public Texture2D port;
	public Texture2D ingl;

	public MenuManipulator menuScript;

	// Use this for initialization
	void Start () {
		menuScript = Camera.main.GetComponent<MenuManipulator>();
	}
	
	// Update is called once per frame
	void Update () {

		// Set every frame so the label follows a language change. Any status other than Portugues
		// shows the English texture.
		if (menuScript.idiomaStatus == MenuManipulator.StatusIdioma.Portugues){
			GetComponent<Renderer>().material.mainTexture = port;
		}
		else{
			GetComponent<Renderer>().material.mainTexture = ingl;
		}
	}
}
