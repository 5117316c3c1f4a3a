using UnityEngine;

public class Camera_Rotate : MonoBehaviour {
	public UnityStandardAssets.CrossPlatformInput.TouchPad TP;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The vertical axis turns the camera about X each frame.
		transform.Rotate (UnityStandardAssets.CrossPlatformInput. CrossPlatformInputManager.GetAxis ("Vertical"), 0, 0);
	}
}
