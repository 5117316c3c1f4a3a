/*
 * Button handler opening the privacy policy page via Application.OpenURL.
 */
using UnityEngine;

public class Privacy_Policy : MonoBehaviour {

	public void Policy_Btn()
	{
		
		Application.OpenURL("http://studio.example/privacy.html"); 
	}
}
