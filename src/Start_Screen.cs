/*
 * Types out a story line by line into a UI Text, then activates FadeObj. The story comes from
 * UC.GM, and Use_End picks the ending or the starting story.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Start_Screen : MonoBehaviour
{
	public UIController UC;
	string[] Story;
	public Text txt;
	public GameObject FadeObj;
	public bool Use_End;
	
	void OnEnable()
	{
		if (!Use_End)
		{
			Story = UC.GM.Starting_Story;
		}
		else
		{
			Story = UC.GM.Ending_Story;
		}
		StartCoroutine("PlayText");
	}
	
	/// <summary>
	/// Characters are appended every 0.05 s, with a 0.75 s pause after each line; e.g. a
	/// 20-character line takes about 1.75 s. A newline goes before every line except the first, and
	/// the existing txt content is kept, not cleared.
	/// </summary>
	IEnumerator PlayText()
	{
		for (int i = 0; i < Story.Length; i++)
		{
			if (i != 0)
			{
				txt.text += "\n";
			}
			foreach (char letter in Story[i])
			{
				txt.text += letter;
				yield return new WaitForSeconds(0.05f);
			}
			yield return new WaitForSeconds(0.75f);
		}
		FadeObj.SetActive(true);
		yield break;
	}
}
