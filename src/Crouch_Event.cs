using UnityEngine;

public class Crouch_Event : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Crouch_Pressed()
	{
		// Toggles the shared crouch flag; each press flips it.
		if (!GameManager.is_Crouched)
		{
			GameManager.is_Crouched = true;
		}
		else if (GameManager.is_Crouched)
		{
			GameManager.is_Crouched = false;
		}
		Debug.Log(GameManager.is_Crouched);
	}
}
