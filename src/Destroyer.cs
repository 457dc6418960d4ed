/*
 * Moves its object along its local down axis, with speed acce rising by 0.5 per second up to 1,
 * until the object is destroyed after timer seconds. While prepare is set and acce is below 1, it
 * keeps the camera's preparese flag true.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {

	public float timer;
	public float acce;
	public bool prepare;
	MenuManipulator scriptMenu;

	// Use this for initialization
	void Start () {
		Destroy (gameObject, timer);
	}
	
	// Update is called once per frame
	void Update () {
		scriptMenu = Camera.main.GetComponent<MenuManipulator>();
		if(acce < 1f)
		{
			acce += Time.deltaTime * 0.5f;
			if(prepare)
			{
				scriptMenu.preparese = true;
			}
		}
		else{
			scriptMenu.preparese = false;
		}

		transform.position += transform.up * -acce *Time.deltaTime;

	}
}
