/*
 * Parses an "x,y" touch string, flips y and raycasts from the main camera; when a "Leaf1tTag"
 * object is hit, it plays "ani_leafturn" on this object and hides its renderer.
 */
using System.Globalization;
using UnityEngine;

public class Touchleafplay : MonoBehaviour
{
	private void SendTouchXY2(string xy) {
		string[] tempTouchXY = xy.Split(',');
		Vector3 pos =  new Vector3(float.Parse(tempTouchXY[0], CultureInfo.InvariantCulture), Screen.height-float.Parse(tempTouchXY[1], CultureInfo.InvariantCulture), 0);
	
		// Try to interact with Leaf.
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(pos);
		if(Physics.Raycast(ray, out hit))
		{
			if(hit.collider.gameObject.tag == "Leaf1tTag")
			{
		    	MyObjectPlayAnimation();
			}
			RaycastHit thit;
			Ray tray = Camera.main.ScreenPointToRay(pos);
			if(Physics.Raycast(tray, out thit))
			{
				if(thit.collider.gameObject.tag == "Leaf1tTag")
				{
					MyObjectPlayAnimation();
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Hiding the renderer leaves the collider on, so the object can still be hit while invisible.
	/// </summary>
	private void MyObjectPlayAnimation()
	{
		animation.Play("ani_leafturn");
		renderer.enabled = false;
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
