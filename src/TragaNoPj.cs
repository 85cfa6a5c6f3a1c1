/*
 * Declares an empty component, so attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TragaNoPj : MonoBehaviour 
{
}
