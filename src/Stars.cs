using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A level's stars on the level-select screen: the best count earned, shown with one texture each (0 to 3).
/// </summary>
public class Stars : MonoBehaviour {

	public List<Texture2D> texturas;
	public int estrelas;

	public void SetStar (int quantas) {
		if(quantas > estrelas){
			estrelas = quantas;
		}
		renderer.material.mainTexture = texturas[estrelas];
	}
}
