/*
 * Two exits, to backgrounds 14 and 17. Each exit closes once that spot's items are taken, and
 * which item flags count depends on whether the clear flag is set.
 */
using UnityEngine;

public class BG010 : QuizBG {

	public BG010()
	{
	}

	override public void StartDraw()
	{
		base.StartDraw();
	}

	public void OnClick(int no)
	{
		switch (no)
		{
		case 0:
			if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
			{
				// After clear, spot 0 closes only when both the BG011 item and the second BG014 up
				// item are set; before clear, the BG014 down item alone closes it.
				if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG011_ITEM) &&
				    GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG014_UP_ITEM2))
				{
					return;
				}
			}
			else if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG014_DOWN_ITEM))
			{
				return;
			}
			m_scene.ChangeBG(14);
			break;
		case 1:
			if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
			{
				if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_UP_ITEM))
				{
					return;
				}
			}
			else if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_RIGHT_ITEM))
			{
				return;
			}
			m_scene.ChangeBG(17);
			break;
		}
		m_scene.KetteiSePlay();
	}
}
