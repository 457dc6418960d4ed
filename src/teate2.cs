/*
 * Moves the object to the cursor, at distanciaCamera depth, while the left button is held and a
 * cursor ray hits any collider within 100 units, adding to the hold time. On release, a hold under
 * 0.1 s tints the object red and a longer hold tints it white.
 */
using UnityEngine;

public class teate2 : MonoBehaviour {
	public Vector3 pos;
	public bool wasClicked;
	public float tempoClick;
	public float distanciaCamera = 10;
	
	
	void OnMouseDown()
	{
		wasClicked = true;
	}

	void OnMouseUp()
	{
		if(tempoClick < 0.1F)
		{
			Activate();
		}
		else
		{
			Deactivate();
			
		}	
		// The hold time restarts with each click.
		tempoClick = 0;
		wasClicked = false;
	}

	void OnMouseEnter()
	{
		if(wasClicked)
		{
		}
	}

	void OnMouseExit()
	{
	}

	void Activate()
	{
		renderer.material.color = Color.red;
	}

	void Deactivate()
	{
		renderer.material.color = Color.white;
	}
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButton(0))
		{
			Ray screenPoint = Camera.main.ScreenPointToRay(Input.mousePosition);
			
				if(Physics.Raycast(screenPoint, 100F ))
				{
					tempoClick+=Time.deltaTime;
					pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distanciaCamera);
					pos = Camera.main.ScreenToWorldPoint(pos);
					transform.position = pos;
				}
		}
	}
}
