using UnityEngine;

public class Level_s : MonoBehaviour {
	
	public GameObject Next_Levels;
	public GameObject Previous;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Activates the target before hiding this page, so one page stays shown.
	/// </summary>
	public void Btn_Next()
	{
		Next_Levels.SetActive(true);
		this.gameObject.SetActive(false);
	}
	
	public void Btn_Previous()
	{
		Previous.SetActive(true);
		this.gameObject.SetActive(false);
	}

}
