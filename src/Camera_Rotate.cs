using UnityEngine;

public class Camera_Rotate : MonoBehaviour {
	public UnityStandardAssets.CrossPlatformInput.TouchPad TP;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The vertical axis sets the X rotation each frame; the Y and Z arguments are read from
		// the position values.
		transform.Rotate (UnityStandardAssets.CrossPlatformInput. CrossPlatformInputManager.GetAxis ("Vertical"), transform.position.y, transform.position.z);
	}
}
