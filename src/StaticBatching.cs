/// A script which statically batches either the object it's attached
/// to, or a specific array of objects. Static batching is a good way
/// to improve performance by reducing the number of draw calls.

using UnityEngine;

public class StaticBatching : MonoBehaviour
{
	public GameObject[] gos;
	
	void Start()
	{
        // With no list assigned, the children of this object are batched instead.
        if (gos == null || gos.Length == 0)
        {
            StaticBatchingUtility.Combine(gameObject);
        }else{
            // The listed objects are batched with this object as the static root.
            StaticBatchingUtility.Combine(gos, gameObject);
        }

	}
}
