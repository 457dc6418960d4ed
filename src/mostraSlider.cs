/*
 * Caches the main camera's MenuManipulator and this object's Animator on Awake; Update is empty.
 */
using UnityEngine;
using UnityEngine.UI;
public class mostraSlider : MonoBehaviour {
	private Animator anim;
	private MenuManipulator menuScript;
	void Awake () {
		menuScript = Camera.main.GetComponent<MenuManipulator> ();
		anim = GetComponent<Animator> ();
	}
	void Update () {
	}
}
