using UnityEngine;

public class AI_Weapon : MonoBehaviour {
	public GameObject CurrentWeapon;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Expected to be called by animation events so the knife collider only hurts during the swing;
	/// CurrentWeapon needs a BoxCollider.
	/// </summary>
	void Knife_Anim_Start()
	{
		CurrentWeapon.GetComponent <BoxCollider> ().enabled = true;
	}
	void Knife_Anim_End()
	{
		CurrentWeapon.GetComponent <BoxCollider> ().enabled = false;
	}
}
