/*
 * Opens a door once the BG058 set-item flag is present. StartDraw either draws the open door or
 * starts phase 1. Update then plays the door sound and animation, and when it finishes it records
 * the BG058 open flag, releases input and saves. DoorClick always plays the confirm sound and goes
 * to background 63 when the door is open, otherwise to 58.
 */
using UnityEngine;

/// <summary>
/// BG064クラス.
/// </summary>
public class BG064 : QuizBG
{
	/// <summary>
	/// 扉.
	/// </summary>
	public GameObject m_door;
	/// <summary>
	/// 演出用フェーズ.
	/// </summary>
	private int m_phase;

	/// <summary>
	/// BG表示開始.
	/// </summary>
	public override void StartDraw()
	{
		base.StartDraw();
		m_phase = 0;
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG058_OPEN))
		{
			SetDrawObject(m_door);
		}
		else
		{
			if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG058_SET_ITEM))
			{
				m_phase = 1;
			}
		}
	}
	/// <summary>
	/// 演出処理.
	/// </summary>
	public void Update()
	{
		switch (m_phase)
		{
			case 1: // 音鳴らす.
				m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_DOOR_OPEN_NO);
				GetComponent<Animator>().SetTrigger("Start");
				m_phase++;
				break;
			case 2: // 表示.
				AnimatorStateInfo state = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
				if (1.0f <= state.normalizedTime)
				{
					GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG058_OPEN);
					m_phase = 0;
					m_scene.ClickNG(false);
					StartSaveData();
				}
				break;
		}
	}
	/// <summary>
	/// クリック.
	/// </summary>
	public void DoorClick()
	{
		m_scene.KetteiSePlay();
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG058_OPEN))
		{
			m_scene.ChangeBG(63);
		}
		else
		{
			m_scene.ChangeBG(58);
		}
	}
}
