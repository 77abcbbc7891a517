/*
 * Hub background with six clickable spots. StartDraw shows the balloon and the map only when their
 * item-placed flags are set. OnClick moves to the background for the clicked spot unless that
 * spot's clear flag is set. Spots 1 to 3 share one clear flag.
 */
using UnityEngine;

public class BG003 : QuizBG {

	public GameObject m_balloon;
	public GameObject m_map;

	public BG003()
	{
	}

	override public void StartDraw()
	{
		base.StartDraw();
		m_balloon.SetActive(false);
		m_map.SetActive(false);

		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG004_SET_ITEM))
		{
			SetDrawObject(m_balloon);
		}

		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG006_SET_ITEM))
		{
			SetDrawObject(m_map);
		}
	}

	public void OnClick(int no)
	{
		switch (no)
		{
		// A cleared spot returns early, with no scene change and no decision sound; a number
		// outside 0 to 5 changes nothing but still plays the sound.
		case 0:
			if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG016_CLEAR))
			{
				return;
			}
			m_scene.ChangeBG(5);
			break;
		case 1:
			if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG066_CLEAR))
			{
				return;
			}
			m_scene.ChangeBG(9);
			break;
		case 2:
			if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG066_CLEAR))
			{
				return;
			}
			m_scene.ChangeBG(7);
			break;
		case 3:
			if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG066_CLEAR))
			{
				return;
			}
			m_scene.ChangeBG(8);
			break;
		case 4:
			if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG065_CLEAR))
			{
				return;
			}
			m_scene.ChangeBG(6);
			break;
		case 5:
			if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG020_CLEAR))
			{
				return;
			}
			m_scene.ChangeBG(4);
			break;
		}
		m_scene.KetteiSePlay();
	}
}
