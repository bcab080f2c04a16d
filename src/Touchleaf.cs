using UnityEngine;

/// <summary>
/// Watches the mouse or touch each frame against this object's own collider only.
/// </summary>
public class Touchleaf : MonoBehaviour {
	
	public GameObject LeafPlayenable;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit = new RaycastHit();
	
		// You can define the distance you want the raycast to travel
		// Default = Infinity
		if(collider.Raycast (ray, out hit, 100.0F)) {
			
			// Mouse Clicked! Example has the physical object have this script too
			if(Input.GetMouseButtonDown(0)) {
				// Halts the normal spin and shows LeafPlayenable, whose own tap handling can play
				// it again.
				animation.Stop ("ani_leafturn");
				LeafPlayenable.renderer.enabled = true;
			}
			
			// Mouse Released!
			if(Input.GetMouseButtonUp(0)) {
			}
		} 
	}
}
