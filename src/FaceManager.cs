using UnityEngine;
using System.Collections.Generic;

public class FaceManager : MonoBehaviour {

	public List<Texture2D> facesList;
	public int i;

	// Use this for initialization
	void Start () {
		// Range excludes 6, so facesList needs at least six textures.
		i = Random.Range( 0,6);
		renderer.material.mainTexture = facesList[i];
	}
	
	// Update is called once per frame
	void Update () {

	}
}
