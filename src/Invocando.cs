using UnityEngine;

/// <summary>
/// The spawner; GestorCosas turns it on while playing.
/// </summary>
public class Invocando : MonoBehaviour
{
}
