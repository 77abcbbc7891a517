/*
 * Opens background 11 with the decision sound, but only after the clear flag is set and while the
 * BG011 item is still untaken.
 */
using UnityEngine;

public class BG012 : QuizBG {

	public BG012()
	{
	}

	override public void StartDraw()
	{
		base.StartDraw();

	}

	public void OnClick()
	{
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
		{
			if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG011_ITEM))
			{
				return;
			}
		}
		else
		{
			return;
		}
		m_scene.KetteiSePlay();

		m_scene.ChangeBG(11);
	}
}
