using UnityEngine;

public class Rotate : MonoBehaviour
{
	// Set variable to be settable
	public bool isEnabled;
	/// <summary>
	/// Degrees per second, scaled by frame time so speed does not depend on frame rate.
	/// </summary>
	public float speed = 10.0f;
	
	// Update is called once per frame
	void Update ()
	{
		// Rotate the object around its local Y axis at speed degrees per second if this is enabled
		if ( isEnabled )
			transform.Rotate (Vector3.down * Time.deltaTime * speed);
	}
	
	// Set rotation
	public void SetRotation( bool opt )
	{
		isEnabled = opt;
	}
}
