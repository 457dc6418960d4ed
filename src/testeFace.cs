/*
 * Turns left clicks into calls: a ray from the main camera picks the clicked object, and its
 * IdBotoes id chooses which chamaFace method runs.
 */
using UnityEngine;
using Facebook.MiniJSON;

public class testeFace : MonoBehaviour {
	RaycastHit	hit;
	public foffyFace chamaFace;
	public	IdBotoes buttonPressed;
	void Start () {
	
	}
	
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			Ray point = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(point, out hit) && hit.collider.gameObject.GetComponent<IdBotoes>())
			{
				buttonPressed = hit.collider.gameObject.GetComponent<IdBotoes>();
				// Ids matching none of the three strings do nothing.
				if(buttonPressed.id=="loginFace"){
					chamaFace.logarFace();
				}
				if(buttonPressed.id=="PostFace"){
					chamaFace.postar();
				}
				if(buttonPressed.id=="ConvidaFace"){
					chamaFace.convidarFace();
				}
			}
		}
	}
}
