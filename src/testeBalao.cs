using UnityEngine;

public class testeBalao : MonoBehaviour {

	public	Vector3 wind;
	public float angle;
	private Vector3 vMove;
	public Vector3 pos;
	public	bool wasClicked;
	public	float tempoClick;
	public	float rotateAmount=15f;   // How much it goes right and left.
	public	float rotateSpeed=2;    // How fast it moves.
	public	float riseSpeed=1;      // The speed of rising.
	public	float distanciaCamera=10;
	void Start () {	
		wind.x=0;
		// Velocity is fixed once here, so later changes to wind or riseSpeed take effect only on
		// the next Start.
		vMove.x=wind.x;
		vMove.y=riseSpeed;
	}
	void Update () {
	    // We want the balloon to move right and left following a sine wave.
	    angle=Mathf.Sin(Time.time * rotateSpeed) * rotateAmount;
	    // Set the balloon's roation.
	    this.transform.eulerAngles = new Vector3(0, 0, angle);
	    // Apply our vector to our position, and multiply it by deltaTime to make it framerate independent.
	    this.transform.position += vMove * Time.deltaTime;
		
		
		
		if(Input.GetMouseButton(0)){//clique esquerdo
			Ray point = Camera.main.ScreenPointToRay (Input.mousePosition);//pega a localizacao do mouse
			if(Physics.Raycast(point,100)){//verifica se o raio bateu em algum obj
				// Hold time grows only on frames where the pointer ray hits some collider within
				// 100 units. OnMouseUp compares it against 0.1 seconds.
				tempoClick+=Time.deltaTime;
				// The z value is the distance in front of the camera, so the balloon sits that far
				// out along the pointer ray.
				pos=new Vector3(Input.mousePosition.x,Input.mousePosition.y,distanciaCamera);
				pos=Camera.main.ScreenToWorldPoint(pos);
				this.transform.position=pos;///para o obj na posicao do mouse, a sala esta sempre de frente para a tela
			}
		}
	}
	void OnMouseDown(){
		wasClicked=true;
	}
	void OnMouseUp(){
		// Under 0.1 seconds of held time counts as a tap and turns the balloon red. Anything
		// longer turns it white.
		if(tempoClick<0.1f){
		Activate();
		}else{
			Deactivate();
		}
		// Reset so the next press is timed from zero.
		tempoClick=0;
		wasClicked=false;
	}
	void OnMouseEnter(){
		if(wasClicked){
		}
	}
	void OnMouseExit(){

	}
	
	void Activate(){
		renderer.material.color = Color.red;
	}
	void Deactivate(){
		renderer.material.color = Color.white;
	}
}
