/*
 * Recolours nearby foffy objects and keeps the manager's per-colour lists in step. Start picks one
 * of four colour indices once. Every frame, Update finds colliders within 3 units on the headMask
 * layers. Each hit that has a foffy whose idFoffy is "rosa", "amarelo", "roxo" or "verde" gets
 * texture foffyTxt[selectColor] and leaves the manager list for its old id. It then takes the new
 * id and joins that id's list unless it is already there. Start must run first so that
 * foffyManager and selectColor are set.
 */
using UnityEngine;
using System.Collections.Generic;

public class Converter : MonoBehaviour {

	public Collider[] arrayList;
	foffy scriptFoffy;
	public List<Texture2D> foffyTxt;
	public gerenciadorFoffy foffyManager;
	int selectColor;
	/// <summary>
	/// Only colliders on layers in this mask are returned by the overlap query.
	/// </summary>
	LayerMask headMask = 512;

	void Start() {
		foffyManager = GameObject.FindWithTag("manager").GetComponent<gerenciadorFoffy>();
		// Integer Random.Range excludes the upper bound, so the value is 0 to 3, matching the four
		// branches; foffyTxt must hold at least four textures.
		selectColor = Random.Range(0, 4);
	}

	void Update() {

		// The query runs again every frame, so objects already converted are hit again; the
		// Contains checks stop this from duplicating list entries.
		arrayList = Physics.OverlapSphere(transform.position, 3f, headMask);

		for(var i = 0; i < arrayList.Length; i++)
		{
			scriptFoffy = arrayList[i].GetComponent<foffy>();

			// Colliders without a foffy component, or whose idFoffy is any other value, are left
			// untouched.
			if(scriptFoffy != null && (scriptFoffy.idFoffy == "rosa" || scriptFoffy.idFoffy == "amarelo" || scriptFoffy.idFoffy == "roxo" || scriptFoffy.idFoffy == "verde"))
			{


				// For example, with selectColor 0 a "verde" foffy gets foffyTxt[0], leaves
				// foffyVerde, becomes "rosa" and joins foffyRosa.
				if(selectColor == 0 && scriptFoffy != null ) {
					scriptFoffy.renderer.material.mainTexture = foffyTxt[0];
					if(scriptFoffy.idFoffy == "amarelo" && foffyManager.foffyAmarelo.Contains(arrayList[i].gameObject))
					{
						foffyManager.foffyAmarelo.Remove(arrayList[i].gameObject);
					}
					if(scriptFoffy.idFoffy == "roxo" && foffyManager.foffyRoxo.Contains(arrayList[i].gameObject))
					{
						foffyManager.foffyRoxo.Remove(arrayList[i].gameObject);
					}
					if(scriptFoffy.idFoffy == "verde" && foffyManager.foffyVerde.Contains(arrayList[i].gameObject))
					{
						foffyManager.foffyVerde.Remove(arrayList[i].gameObject);
					}

					// The id changes only after the removal checks above, because those checks
					// read the old id.
					scriptFoffy.idFoffy = "rosa";

					if(!foffyManager.foffyRosa.Contains(arrayList[i].gameObject))
						foffyManager.foffyRosa.Add(arrayList[i].gameObject);

				}
				if(selectColor == 1 && scriptFoffy != null ) {
					scriptFoffy.renderer.material.mainTexture = foffyTxt[1];
					if(scriptFoffy.idFoffy == "amarelo"  && foffyManager.foffyAmarelo.Contains(arrayList[i].gameObject))
					{
						foffyManager.foffyAmarelo.Remove(arrayList[i].gameObject);
					}
					if(scriptFoffy.idFoffy == "rosa" && foffyManager.foffyRosa.Contains(arrayList[i].gameObject))
					{
						foffyManager.foffyRosa.Remove(arrayList[i].gameObject);
					}
					if(scriptFoffy.idFoffy == "verde" && foffyManager.foffyVerde.Contains(arrayList[i].gameObject))
					{
						foffyManager.foffyVerde.Remove(arrayList[i].gameObject);
					}
					scriptFoffy.idFoffy = "roxo";
					if(!foffyManager.foffyRoxo.Contains(arrayList[i].gameObject))
						foffyManager.foffyRoxo.Add(arrayList[i].gameObject);

				}

				if(selectColor == 2 && scriptFoffy != null ) {
					scriptFoffy.renderer.material.mainTexture = foffyTxt[2];
					if(scriptFoffy.idFoffy == "amarelo"  && foffyManager.foffyAmarelo.Contains(arrayList[i].gameObject))
					{
						foffyManager.foffyAmarelo.Remove(arrayList[i].gameObject);
					}
					if(scriptFoffy.idFoffy == "rosa" && foffyManager.foffyRosa.Contains(arrayList[i].gameObject))
					{
						foffyManager.foffyRosa.Remove(arrayList[i].gameObject);
					}
					if(scriptFoffy.idFoffy == "roxo" && foffyManager.foffyRoxo.Contains(arrayList[i].gameObject))
					{
						foffyManager.foffyRoxo.Remove(arrayList[i].gameObject);
					}
					scriptFoffy.idFoffy = "verde";
					if(!foffyManager.foffyVerde.Contains(arrayList[i].gameObject))
						foffyManager.foffyVerde.Add(arrayList[i].gameObject);
				}

				if(selectColor == 3 && scriptFoffy != null)
				{
					scriptFoffy.renderer.material.mainTexture = foffyTxt[3];
					if(scriptFoffy.idFoffy == "verde" && foffyManager.foffyVerde.Contains(arrayList[i].gameObject))
					{
						foffyManager.foffyVerde.Remove(arrayList[i].gameObject);
					}
					if(scriptFoffy.idFoffy == "rosa" && foffyManager.foffyRosa.Contains(arrayList[i].gameObject))
					{
						foffyManager.foffyRosa.Remove(arrayList[i].gameObject);
					}
					if(scriptFoffy.idFoffy == "roxo" && foffyManager.foffyRoxo.Contains(arrayList[i].gameObject))
					{
						foffyManager.foffyRoxo.Remove(arrayList[i].gameObject);
					}
					scriptFoffy.idFoffy = "amarelo";
					if(!foffyManager.foffyAmarelo.Contains(arrayList[i].gameObject))
						foffyManager.foffyAmarelo.Add(arrayList[i].gameObject);

				}
			}
		}
	}
}
