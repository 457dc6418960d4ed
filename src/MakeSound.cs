using UnityEngine;

public class MakeSound : MonoBehaviour {
	float timer;
	int randomVoice;
	SoundManager soundScript;
	MenuManipulator menuScript;

	// Use this for initialization
	void Start () {
		// Starts at 0..9 seconds, so the first sound comes after 6 to 15 seconds, then every 15.
		timer = Random.Range(0,10);
		soundScript = Camera.main.GetComponent<SoundManager>();
	}
	
	// Update is called once per frame
	void Update () {
		if(timer < 15f)
		{
			timer += Time.deltaTime;
		}
		else{
			randomVoice = Random.Range(6,19);
			soundScript.PlaySound(randomVoice,false,0.3f);
			timer = 0f;
		}
	}
}
