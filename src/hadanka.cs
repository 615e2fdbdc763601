using UnityEngine;

/// <summary>
/// The pillar puzzle on the pillars' root: Sloup sets a flag for each pillar put in its slot.
/// </summary>
public class hadanka : MonoBehaviour
{
	public bool jedna;
	public bool dva;
	public bool tri;

	public void zvukCvak()
	{
		GetComponent<AudioSource>().Play();
	}
}
