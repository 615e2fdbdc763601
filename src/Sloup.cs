/*
 * Marks a puzzle slot as solved. When a collider whose name starts with 1, 2 or 3 enters this
 * trigger, and this object's name starts with the same digit, it sets that digit's flag on the
 * root hadanka and clicks, once per flag.
 */
using UnityEngine;
using System.Collections;

public class Sloup : MonoBehaviour
{
	public hadanka HadankaScript;
	// Use this for initialization
	IEnumerator Start()
	{
		HadankaScript = transform.root.GetComponent<hadanka>();
		// The rigidbody moves freely for three seconds, then becomes kinematic.
		yield return new WaitForSeconds(3);
		GetComponent<Rigidbody>().isKinematic = true;
	}

	void OnTriggerEnter(Collider Other)
	{
		if (Other.name.StartsWith("1") && name.StartsWith("1") && !HadankaScript.jedna)
		{
			HadankaScript.zvukCvak();
			HadankaScript.jedna = true;
		}

		if (Other.name.StartsWith("2") && name.StartsWith("2") && !HadankaScript.dva)
		{
			HadankaScript.zvukCvak();
			HadankaScript.dva = true;
		}

		if (Other.name.StartsWith("3") && name.StartsWith("3") && !HadankaScript.tri)
		{
			HadankaScript.zvukCvak();
			HadankaScript.tri = true;
		}
	}

}
