/*
 * Fills an answer page's heading, index and explanation labels from string data at start, and
 * links each clickable index label's touch handler back to this page and to the ScrollRect, so
 * that a click scrolls the list to a fixed position for that entry. Start passes m_scrollRect as
 * it stands at that moment to each handler, so a ScrollRect given through SetClass only reaches
 * the handlers if SetClass runs before Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Answer1 : MonoBehaviour
{
	public Text[] indexText;
	public Text[] expText;
	public ScrollRect m_scrollRect;

	ParentScene m_scene;

	public Answer1()
	{
	}

	public void SetClass(ParentScene scene, ScrollRect scroll)
	{
		m_scene = scene;
		m_scrollRect = scroll;
	}

	void Start()
	{
		// Label 0 is the heading with its own key; labels from 1 on use numbered keys, with n
		// formatted by AliNumberString(n, 3).
		indexText[0].text = GlobalData.GetStringData("ST_ANSWER_INDEX");
		for (int n = 1; n < indexText.Length; n++) {
			indexText[n].text = GlobalData.GetStringData("ST_ANSWER_INDEX1_" + AliMain.AliNumberString(n, 3));
			// Labels without an AnswerListTouchEvent stay as plain text.
			AnswerListTouchEvent compo = indexText[n].GetComponent<AnswerListTouchEvent>();
			if (compo != null) {
				compo.SetScrollRect(m_scrollRect);
				compo.SetQuestListOne(this);
			}
		}

		for (int n = 0; n < expText.Length; n++) {
			expText[n].text = GlobalData.GetStringData("ST_ANSWER1_" + AliMain.AliNumberString(n + 1, 3));
		}
	}

	public void OnIndexClick(int no)
	{
		OnIndexClick(no, true);
	}

	public void OnIndexClick(int no, bool se)
	{
		// Normalized vertical positions, one per index number: 1 is the top of the content and 0
		// the bottom, so number 0 shows the top and number 16 the bottom.
		float[] pos = {
			1.0f,
			0.92030477523803711f,
			0.87025988101959229f,
			0.82021498680114746f,
			0.76259112358093262f,
			0.71540927886962891f,
			0.66384768486022949f,
			0.61567962169647217f,
			0.55750632286071777f,
			0.50472778081893921f,
			0.4399671f,
			0.34403908252716064f,
			0.27539402246475220f,
			0.22510147094726562f,
			0.14248418807983398f,
			0.046638691425323486f,
			0
		};

		// Numbers outside 0 to 16 leave the scroll where it is, but the cursor sound still plays
		// when se is true.
		if (m_scrollRect != null && no >= 0 && no < pos.Length) {
			m_scrollRect.verticalNormalizedPosition = pos[no];
		}
		if (m_scene != null && se) m_scene.CursorSePlay();
	}

	void Update()
	{
	}
}
