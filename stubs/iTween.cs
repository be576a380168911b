// Stands in for the iTween animation package: with no frame loop, a tween ends at once.
using UnityEngine;

public class iTween
{
	public static void ScaleTo(GameObject target, Vector3 scale, float time) => target.transform.localScale = scale;
}
