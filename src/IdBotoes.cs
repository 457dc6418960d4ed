/*
 * Only stores three public values; the class has no behaviour of its own.
 */
using UnityEngine;

public class IdBotoes : MonoBehaviour {
	public string quem;
	public string id;
	public int idLevel;

}
