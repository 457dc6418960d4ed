using UnityEngine;

/// <summary>
/// The trigger above the top of the screen: a foffy that reaches it has got away.
/// </summary>
public class fugaFoffy : MonoBehaviour {

	MenuManipulator scriptMenu;

	void Start () {
		scriptMenu = Camera.main.GetComponent<MenuManipulator> ();
	}

	void OnTriggerEnter (Collider c){
		if(c.gameObject.GetComponent<foffy>() != null){
			// Counts down the survivor HUD's 20; in a level, foffy.OnDestroy counts it toward the round's end.
			if(scriptMenu.survivorMode){
				scriptMenu.scriptScore.TerminaInsane();
			}
			Destroy(c.gameObject);
		}
	}
}
