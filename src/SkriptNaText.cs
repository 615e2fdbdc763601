using UnityEngine;
using UnityEngine.UI;
public class SkriptNaText : MonoBehaviour
{

	/// <summary>
	/// Hint text that guiskript.TahnoutPakou shows in the GUI when the object it targets has no
	/// Animation.
	/// </summary>
	public string texxt;


	// Use this for initialization
	void Start()
	{
	}
}
