using UnityEngine;

/// <summary>
/// Shared counters of the game scene: gems and the score of the run.
/// </summary>
public class MasterCore : MonoBehaviour
{
	public static int misDiam;
	public static int misPtos;

	/// <summary>
	/// Starts from the stored gems, so a pickup adds to them instead of overwriting them.
	/// </summary>
	void Awake()
	{
		misDiam=PlayerPrefs.GetInt("Piedras");
	}
}
