using UnityEngine;

/// <summary>
/// The hero's controller; GestorCosas turns it on while playing.
/// </summary>
public class ControlHero : MonoBehaviour
{
}
