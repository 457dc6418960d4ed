using UnityEngine;

public class testeClickHoud : MonoBehaviour {
	private float lastClick = 0;
	private float downTime;
	public	bool	isHandled;
	private bool mouseOver;							//Used for tell when the mouse is over the object
	private float waitTime = 0.3f;					//Press time in seconds

    
	void OnMouseEnter () {
		mouseOver = true;
	}
 
	void OnMouseExit () {
		mouseOver = false;
	}
 
	void OnMouseDown () {
		downTime = Time.time;						//Take the time of press
		isHandled = false;
		// DoubleClick
		if (Time.time - lastClick < 0.3) {
			Debug.Log("You double clicked the target.");
		}
 		lastClick = Time.time;
 
	}
 
	void OnMouseDrag () {
		// isHandled makes the hold message fire once per press, and leaving the object stops it.
		if (!isHandled && mouseOver && Time.time > downTime + waitTime) {			//Verify that three conditions are true
			isHandled = true;						//Make then a flag for the object that the code sayed that the object is pressed
			Debug.Log("MouseKey was pressed and held for over " + waitTime + " secounds.");
		}
	}
}
