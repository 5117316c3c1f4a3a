using UnityEngine;

public class ChangeSprite : MonoBehaviour {
	public Sprite Sword;
	public Sprite Punch;
	public UnityEngine.UI.Image Img;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Change_Btn()
	{
		// Any sprite other than Sword, including none, is replaced with Sword.
		if (Img.sprite == Sword) 
		{
			Img.sprite = Punch;
		}
		else 
		{
			Img.sprite = Sword;
		}
	}
}
