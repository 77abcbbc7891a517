/*
 * Fills each explanation label on the second answer page from string data at start, with label n
 * taking the key numbered n + 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Answer2 : MonoBehaviour
{
	public Text[] expText;

	public Answer2()
	{
	}

	void Start()
	{
		for (int n = 0; n < expText.Length; n++) {
			expText[n].text = GlobalData.GetStringData("ST_ANSWER2_" + AliMain.AliNumberString(n + 1, 3));
		}
	}

	void Update()
	{
	}
}
