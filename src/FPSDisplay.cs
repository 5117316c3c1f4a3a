/*
 * Shows frames per second from a frame time that moves 10% toward each new frame's duration.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour {

	float deltaTime = 0.0f;
	float fps=0.0f;
	public UnityEngine.UI.Text DisplayText;

	void Update()
	{
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		fps = 1.0f / deltaTime;
		DisplayText.GetComponent<UnityEngine.UI.Text>().text = "FPS is : " + fps;
	}
}
