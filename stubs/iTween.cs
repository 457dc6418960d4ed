// Working replacement of iTween's MoveTo: moves an object to a position over a time of game seconds.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = position;
		tween.time = time;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float done = elapsed < time ? elapsed / time : 1f;
		transform.position = from + (to - from) * done;
		if (done == 1f) enabled = false;
	}
}
