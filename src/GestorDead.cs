using UnityEngine;

/// <summary>
/// Delivers the gift's gems.
/// </summary>
public class GestorDead : MonoBehaviour
{
	public int gemas;

	public void Entrega()
	{
		MasterCore.misDiam+=gemas;
		PlayerPrefs.SetInt("Piedras",MasterCore.misDiam);
	}
}
