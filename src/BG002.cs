/*
 * Shows the door after the key step. StartDraw picks the state from saved flags, drawing the open
 * door if it was already opened, or starting the opening animation if only the key is set. When
 * that animation ends, Update sets the open flag, re-enables clicks and saves.
 */
using UnityEngine;

public class BG002 : QuizBG {

	public GameObject m_door;

	int m_phase;

	public BG002()
	{
	}

	override public void StartDraw()
	{
		base.StartDraw();
		m_phase = 0;
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG001_OPEN))
		{
			// 開いている
			SetDrawObject(m_door);
		}
		else if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG001_SET_ITEM))
		{
			// 鍵をさしてる
			m_phase = 1;
		}
	}

	public void Update()
	{
		switch (m_phase)
		{
		case 1:
			m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_DOOR_OPEN_NO);
			GetComponent<Animator>().SetTrigger("Start");
			m_phase++;
			break;
		case 2:
			AnimatorStateInfo info = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			if (1.0f <= info.normalizedTime)
			{
				GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG001_OPEN);
				m_phase = 0;
				m_scene.ClickNG(false);
				StartSaveData();
			}
			break;
		}
	}

	public void DoorClick()
	{
		m_scene.KetteiSePlay();
		// Once open, the door leads to background 33; otherwise it leads back to background 1,
		// where the key is used.
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG001_OPEN))
		{
			m_scene.ChangeBG(33);
		}
		else
		{
			m_scene.ChangeBG(1);
		}
	}
}
