/*
 * Toggles the player between hidden and visible, either from the on-screen buttons or from the P
 * and O keys read through ControlFreak2. Each switch swaps the Player_Objects and Hide_Objects
 * sets, activates an offset object, swaps which button is shown, sets the walker's crouched flag
 * and changes the AI's attackRange.
 */
using UnityEngine;

public class Player_Hide : MonoBehaviour
{
	public AI _AI;
	public FPSRigidBodyWalker FPS_RWalker;
	public GameObject Btn_Hide, Btn_Show;
	public GameObject[] Player_Objects, Hide_Objects;
	public GameObject Inside_Offset, Outside_Offset;
	
	void Start()
	{
		
	}
	
	/// <summary>
	/// Keys are polled every frame; P calls Hide and O calls Show, and nothing stops calling either
	/// one twice in a row.
	/// </summary>
	void Update()
	{
		if (ControlFreak2.CF2Input.GetKeyDown(KeyCode.P))
		{
			Hide();
		}
		if (ControlFreak2.CF2Input.GetKeyDown(KeyCode.O))
		{
			Show();
		}
	}
	
	/// <summary>
	/// Hiding sets the AI attackRange to 0, while Show sets it back to 30.
	/// </summary>
	public void Hide()
	{
		for (int i = 0; i < Player_Objects.Length; i++)
		{
			Player_Objects[i].SetActive(false);
		}
		for (int j = 0; j < Hide_Objects.Length; j++)
		{
			Hide_Objects[j].SetActive(true);
		}
		// Inside_Offset is the offset object for the hidden state; Show activates Outside_Offset
		// instead.
		Inside_Offset.SetActive(true);
		Btn_Hide.SetActive(false);
		Btn_Show.SetActive(true);
		FPS_RWalker.crouched = true;
		_AI.attackRange = 0f;
	}
	
	/// <summary>
	/// Reverses each step of Hide, restoring attackRange to 30 and clearing crouched.
	/// </summary>
	public void Show()
	{
		for (int i = 0; i < Player_Objects.Length; i++)
		{
			Player_Objects[i].SetActive(true);
		}
		for (int j = 0; j < Hide_Objects.Length; j++)
		{
			Hide_Objects[j].SetActive(false);
		}
		Outside_Offset.SetActive(true);
		Btn_Hide.SetActive(true);
		Btn_Show.SetActive(false);
		FPS_RWalker.crouched = false;
		_AI.attackRange = 30f;
	}
}
