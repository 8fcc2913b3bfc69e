// Stand-in for the LeanTween tweening plug-in: moves an object linearly to a place over a time,
// on the frames; cancel stops an object's tweens.
using System.Collections.Generic;
using UnityEngine;

public class LeanTween : MonoBehaviour
{
	class Tween
	{
		public GameObject target;
		public Vector3 from, to;
		public float time, elapsed;
	}

	static LeanTween runner;
	readonly List<Tween> tweens = new List<Tween>();

	public static void move(GameObject target, Vector3 to, float time)
	{
		if (runner == null)
			runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
		runner.tweens.Add(new Tween { target = target, from = target.transform.position, to = to, time = time });
	}

	public static void cancel(GameObject target)
	{
		if (runner != null)
			runner.tweens.RemoveAll(t => t.target == target);
	}

	void Update()
	{
		foreach (Tween tween in tweens.ToArray())
		{
			tween.elapsed += Time.deltaTime;
			float done = tween.time > 0 ? System.Math.Min(1, tween.elapsed / tween.time) : 1;
			tween.target.transform.position = tween.from + (tween.to - tween.from) * done;
			if (done >= 1)
				tweens.Remove(tween);
		}
	}
}
