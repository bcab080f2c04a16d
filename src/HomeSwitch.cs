/*
 * Drives a scene from string commands: it eases this object's x position toward a chosen offset,
 * swaps a wallpaper texture, recolours tagged materials, switches particle emission on tagged
 * objects and turns touch coordinates into leaf animations. SetCamOffset and SetSimulateCamOffset
 * write camOffsetFactor, and LateUpdate reads it every frame, so a new offset is eased in over
 * later frames rather than applied at once. Scene objects are looked up by tag at call time.
 */
using System.Globalization;
using UnityEngine;

public class HomeSwitch : MonoBehaviour {
	/// <summary>
	/// Only x is recomputed each frame; y and z are copied from the current position, so the
	/// movement is sideways only.
	/// </summary>
	private Vector3 newPosition;
	public TextMesh touchCoord;
	
	// Leaf Objects
	public GameObject LeafStopAni;
	public GameObject LeafPlayenable;
	
	public Texture texturewallpaper1;
	public Texture texturewallpaper2;
	public Texture texturewallpaper3;
	public Texture texturewallpaper4;
	public Texture texturewallpaper5;
	public Texture texturewallpaper6;
	public Texture texturewallpaper7;
	public Texture texturewallpaper8;
	public Texture texturewallpaper9;
	public Texture texturewallpaper10;
	
	/// <summary>
	/// Width of the sideways travel: with 4, a factor of 0.0 targets x = -2, 0.5 targets x = 0 and
	/// 1.0 targets x = 2.
	/// </summary>
	public float scaleFactor = 4.0f;
	/// <summary>
	/// Starts at the centre stop; parsed values are not clamped, so 2.0 would target x = 6.
	/// </summary>
	private float camOffsetFactor = 0.5f;
	/// <summary>
	/// Fraction of the remaining gap the Lerp closes each frame: a gap of 2 shrinks to 1.8 after
	/// one frame.
	/// </summary>
	public float camSpeed = 0.1f;
	
	/*
	Called after all Update functions have been called. This is useful to order script execution. For example a follow camera should always be implemented in LateUpdate because it tracks objects that might have moved inside Update.
	*/
	void LateUpdate() {
		// Assign factor in which to scale the cam offset by
		// -0.5 coverts 0.0-1.0 scope to -0.5-0.5
		newPosition = new Vector3( (camOffsetFactor - 0.5f) * scaleFactor, transform.position.y, transform.position.z );
		
		// Reposition to dynamic 3d spatial home
		// Slow down follow speed as it approaches to prevent jitter
		transform.position = Vector3.Lerp( transform.position, newPosition, camSpeed );
	}
	
	public void SetCamOffset(string offset) {
		// If the text does not parse, TryParse writes 0, which moves the target to the 0.0 stop.
		float.TryParse(offset, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out camOffsetFactor);
	}
	
	
	/// <summary>
	/// Steps between the stops 0.0, 0.5 and 1.0: "RIGHT" moves one stop toward 0.0 and "LEFT" one
	/// stop toward 1.0, while any other string or a swipe at the end stop changes nothing.
	/// </summary>
	public void SetSimulateCamOffset(string swipe) {
		// Slide Cam Offset percentage based on logical information
			if(swipe == "RIGHT") {
				if(camOffsetFactor > 0.49f && camOffsetFactor < 0.51f) {
					SetCamOffset("0.0");
				}
				
				// The 0.0 just set cannot pass this test, so one swipe moves only one stop; the
				// LEFT branch works the same way.
				if(camOffsetFactor >= 0.51f && camOffsetFactor <= 1.0f) {
					SetCamOffset("0.5");
				}
			} else if(swipe == "LEFT") {
				if(camOffsetFactor > 0.49f && camOffsetFactor < 0.51f) {
					SetCamOffset("1.0");
				}
				
				if(camOffsetFactor >= 0.0f && camOffsetFactor <= 0.49f) {
					SetCamOffset("0.5");
				}
			}
	}
	
	public void ChangewpColor(string mwpColor)
	{
		// "wp1" and any unmatched string keep this first texture.
		Texture m_texture =texturewallpaper1;
		if (mwpColor=="wp2")
		{
			m_texture=texturewallpaper2;
		}
		if (mwpColor=="wp3")
		{
			m_texture=texturewallpaper3;
		}
		if (mwpColor=="wp4")
		{
			m_texture=texturewallpaper4;
		}
		if (mwpColor=="wp5")
		{
			m_texture=texturewallpaper5;
		}
		if (mwpColor=="wp6")
		{
			m_texture=texturewallpaper6;
		}
		if (mwpColor=="wp7")
		{
			m_texture=texturewallpaper7;
		}
		if (mwpColor=="wp8")
		{
			m_texture=texturewallpaper8;
		}
		if (mwpColor=="wp9")
		{
			m_texture=texturewallpaper9;
		}
		if (mwpColor=="wp10")
		{
			m_texture=texturewallpaper10;
		}
		// Only the single object returned for "WPTag" is changed.
		GameObject.FindGameObjectWithTag("WPTag").renderer.material.mainTexture = m_texture;
	}
	public void ChangeCubesColor(string mCubesColor)
	{
		// Unmatched names give green; gold and blue pass components above 1 (1.5 and 3) to the
		// material as given.
		Color m_color=Color.green;
		if (mCubesColor=="red")
		{
			m_color=Color.red;
		}
		if (mCubesColor=="pink")
		{
			m_color=Color.magenta;
		}
		if (mCubesColor=="gold")
		{
			m_color=new Color(1.50f,1.0f,0);
		}
		if (mCubesColor=="blue")
		{
			m_color=new Color(0,0,3);
		}
		if (mCubesColor=="cyan")
		{
			m_color=Color.cyan;
		}
		if (mCubesColor=="white")
		{
			m_color=Color.white;
		}
		if (mCubesColor=="grey")
		{
			m_color=new Color(0.2f,0.2f,0.2f);
		}
		if (mCubesColor=="black")
		{
			m_color=new Color(0.07f,0.07f,0.07f);
			
		}
		GameObject.FindGameObjectWithTag("LightemitTag").renderer.material.color = m_color;
	}
	
	public void ChangeLeafColor(string LeavesfColor)
	{
		// Same palette as ChangeCubesColor but keyed with a "2" suffix, so plain "red" yields
		// green here; the next two methods repeat it for "LeafmTag" and "LeafrTag".
		Color l_color=Color.green;
		if (LeavesfColor=="red2")
		{
			l_color=Color.red;
		}
		if (LeavesfColor=="pink2")
		{
			l_color=Color.magenta;
		}
		if (LeavesfColor=="gold2")
		{
			l_color=new Color(1.50f,1.0f,0);
		}
		if (LeavesfColor=="blue2")
		{
			l_color=new Color(0,0,3);
		}
		if (LeavesfColor=="cyan2")
		{
			l_color=Color.cyan;
		}
		if (LeavesfColor=="white2")
		{
			l_color=Color.white;
		}
		if (LeavesfColor=="grey2")
		{
			l_color=new Color(0.2f,0.2f,0.2f);
		}
		if (LeavesfColor=="black2")
		{
			l_color=new Color(0.07f,0.07f,0.07f);
			
		}
		GameObject.FindGameObjectWithTag("Leaf1tTag").renderer.material.color = l_color;
	}
	
	public void ChangeLeafColorm(string LeavesmColor)
	{
		Color lm_color=Color.green;
		if (LeavesmColor=="red2")
		{
			lm_color=Color.red;
		}
		if (LeavesmColor=="pink2")
		{
			lm_color=Color.magenta;
		}
		if (LeavesmColor=="gold2")
		{
			lm_color=new Color(1.50f,1.0f,0);
		}
		if (LeavesmColor=="blue2")
		{
			lm_color=new Color(0,0,3);
		}
		if (LeavesmColor=="cyan2")
		{
			lm_color=Color.cyan;
		}
		if (LeavesmColor=="white2")
		{
			lm_color=Color.white;
		}
		if (LeavesmColor=="grey2")
		{
			lm_color=new Color(0.2f,0.2f,0.2f);
		}
		if (LeavesmColor=="black2")
		{
			lm_color=new Color(0.07f,0.07f,0.07f);
			
		}
		GameObject.FindGameObjectWithTag("LeafmTag").renderer.material.color = lm_color;
	}
	
	public void ChangeLeafColorr(string LeavesrColor)
	{
		Color lr_color=Color.green;
		if (LeavesrColor=="red2")
		{
			lr_color=Color.red;
		}
		if (LeavesrColor=="pink2")
		{
			lr_color=Color.magenta;
		}
		if (LeavesrColor=="gold2")
		{
			lr_color=new Color(1.50f,1.0f,0);
		}
		if (LeavesrColor=="blue2")
		{
			lr_color=new Color(0,0,3);
		}
		if (LeavesrColor=="cyan2")
		{
			lr_color=Color.cyan;
		}
		if (LeavesrColor=="white2")
		{
			lr_color=Color.white;
		}
		if (LeavesrColor=="grey2")
		{
			lr_color=new Color(0.2f,0.2f,0.2f);
		}
		if (LeavesrColor=="black2")
		{
			lr_color=new Color(0.07f,0.07f,0.07f);
			
		}
		GameObject.FindGameObjectWithTag("LeafrTag").renderer.material.color = lr_color;
	}

	
	/// <summary>
	/// Only the exact string "yes" counts as on, and the two tag groups are always set opposite;
	/// every tagged object needs a particle system.
	/// </summary>
	public void SetPurple(string opt)
	{
		bool emit;
		
		//If opt = yes, emit = true
		if ( opt == "yes" )
			emit = true;
		else emit = false;
		
		// Turn the purple and black lights on/off with the other on
		foreach (GameObject o in GameObject.FindGameObjectsWithTag("PurpleTag"))
		{
			o.particleSystem.enableEmission = emit;
		}
		
		//Swap opt variable...
		if ( opt == "yes" )
			emit = false;
		else emit = true;
		
		foreach (GameObject o in GameObject.FindGameObjectsWithTag("LightemitTag"))
		{
			o.particleSystem.enableEmission = emit;
		}
	}
	
	/// <summary>
	/// Same "yes" rule, but only "TrippyTag" objects change.
	/// </summary>
	public void SetTrippy(string opt)
	{
		bool emit;
		
		//If opt = yes, emit = true
		if ( opt == "yes" )
			emit = true;
		else emit = false;
		
		// Turn the particles in diamond trippy mode on/off
		foreach (GameObject o in GameObject.FindGameObjectsWithTag("TrippyTag"))
		{
			o.particleSystem.enableEmission = emit;
		}
	}
	
	/// <summary>
	/// Expects "x,y" with '.' decimals; y is flipped to count from the bottom, so on a
	/// 1920-pixel-high screen y = 100 becomes 1820; a missing comma or unparsable number throws.
	/// </summary>
	private void SendTouchXY(string xy) {
		string[] tempTouchXY = xy.Split(',');
		Vector3 pos =  new Vector3(float.Parse(tempTouchXY[0], CultureInfo.InvariantCulture), Screen.height-float.Parse(tempTouchXY[1], CultureInfo.InvariantCulture), 0);
		
		// Try to interact with Leaf.
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(pos);
		if(Physics.Raycast(ray, out hit))
		{
			// A "LeafmTag" hit and a "LeafPlay" hit are exclusive, so one touch triggers at most
			// one animation.
			if(hit.collider.gameObject.tag == "LeafmTag")
			{
				MyObjectStopAnimation();
			}
			RaycastHit thit;
			Ray tray = Camera.main.ScreenPointToRay(pos);
			if(Physics.Raycast(tray, out thit))
			{
				if(hit.collider.gameObject.tag == "LeafPlay")
				{
					MyObjectPlayitAnimation();
				}
			}
		}
		
	}
	
	/// <summary>
	/// Enabling LeafPlayenable's collider lets later raycasts hit it; MyObjectPlayitAnimation
	/// undoes this, giving a two-tap cycle between the clips.
	/// </summary>
	private void MyObjectStopAnimation()
	{
		LeafStopAni.animation.Play("ani_leafturnfast");
		LeafPlayenable.collider.enabled = true;
		
	}
	private void MyObjectPlayitAnimation()
	{
		LeafStopAni.animation.Play("ani_leafturn");
		LeafPlayenable.collider.enabled = false;
	}
}
