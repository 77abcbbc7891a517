/*
 * Same placement flow as BG004, but for the map. Clicking with the map item selected runs the
 * animation and removes the map from the items. Then it resets BG065's number, unblocks clicks,
 * sets the map flag and saves. On later visits, the flag draws the map at once.
 */
using UnityEngine;

public class BG006 : QuizBG {

	public BG065 m_bg065;
	public GameObject m_map;
	int m_phase;

	public BG006()
	{
	}

	override public void StartDraw()
	{
		base.StartDraw();
		m_phase = 0;
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG006_SET_ITEM))
		{
			SetDrawObject(m_map);
		}
		
	}

	public void Update()
	{
		switch (m_phase)
		{
		case 1:
			GetComponent<Animator>().SetTrigger("Start");
			m_scene.UnsetItemList(GameMainScene.ITEM_ID.ITEM_ID_MAP);
			m_phase++;
			break;
		case 2:
			AnimatorStateInfo info = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			if (1.0f <= info.normalizedTime)
			{
				m_bg065.NumberReset();
				m_scene.ClickNG(false);
				GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG006_SET_ITEM);
				StartSaveData();
				m_phase = 0;
			}
			break;
		}
	}

	public void OnClick()
	{
		if (m_scene.GetSelectItem() == GameMainScene.ITEM_ID.ITEM_ID_MAP)
		{
			m_scene.KetteiSePlay();
			m_phase = 1;
			m_scene.ClickNG(true);
		}
		else if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG006_SET_ITEM) == false)
		{
			m_scene.KetteiSePlay();
			m_scene.SetInfoText(104);
		}
	}
}
