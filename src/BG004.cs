/*
 * Balloon spot: clicking with the air item selected blocks clicks and starts a phase sequence in
 * Update, which plays the balloon sound and animation and removes the item. When the animation
 * finishes, it re-enables clicks, resets BG020's number, sets the balloon flag and saves. Without
 * that item, info text 101 shows until the balloon is placed.
 */
using UnityEngine;

public class BG004 : QuizBG {

	public GameObject m_balloon;
	public BG020 m_bg020;

	int m_phase;

	public BG004()
	{
	}

	override public void StartDraw()
	{
		base.StartDraw();
		m_phase = 0;
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG004_SET_ITEM))
		{
			SetDrawObject(m_balloon);
		}

	}

	public void Update()
	{
		switch (m_phase)
		{
		case 1:
			m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_BALLOON_NO);
			GetComponent<Animator>().SetTrigger("Start");
			m_scene.UnsetItemList(GameMainScene.ITEM_ID.ITEM_ID_AIR);
			m_phase++;
			break;
		case 2:
			AnimatorStateInfo info = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			if (1.0f <= info.normalizedTime)
			{
				m_scene.ClickNG(false);
				m_bg020.NumberReset();
				GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG004_SET_ITEM);
				StartSaveData();
				m_phase = 0;
			}
			break;
		}
	}

	public void OnClick()
	{
		if (m_scene.GetSelectItem() == GameMainScene.ITEM_ID.ITEM_ID_AIR)
		{
			m_scene.KetteiSePlay();
			m_phase = 1;
			m_scene.ClickNG(true);
		}
		else if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG004_SET_ITEM) == false)
		{
			m_scene.KetteiSePlay();
			m_scene.SetInfoText(101);
		}
	}
}
