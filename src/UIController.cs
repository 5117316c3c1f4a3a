/*
 * Holds the level's in-game UI references for other scripts to reach.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
	public GameManager GM;
	public GameObject InGame;
	public Text Task_Text;
}
