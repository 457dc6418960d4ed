/*
 * On Awake, loads scene 1 when the screen is wider than 960 pixels, otherwise scene 0.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour {

	// Use this for initialization
	void Awake () {

		if(Screen.currentResolution.width > 960)
		{
			Application.LoadLevel(1);
		}
		if(Screen.currentResolution.width <= 960)
		{
			Application.LoadLevel(0);
		}
	
	}
}
