using UnityEngine;

/// <summary>
/// Holds inspector-set data only; no behaviour of its own.
/// </summary>
public class Purple : MonoBehaviour
{
	// Set variable to be settable
	public bool isEnabled;
	public GameObject Diamond1;
}
