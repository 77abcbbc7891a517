/*
 * Handles the locked door. Clicking with the first key selected blocks clicks and starts a phase
 * sequence in Update: it plays the open animation and removes the key from the item list. Half a
 * second after the animation ends, it sets the key-set flag and switches to background 2. Clicks
 * are not re-enabled here; BG002 does that when its own door animation ends.
 */
using UnityEngine;

public class BG001 : QuizBG {

	/// <summary>
	/// 0 idle, 1 start animation, 2 wait for it to finish, 3 short delay before leaving.
	/// </summary>
	int m_phase;
	float m_timer;

	public BG001()
	{
	}

	override public void StartDraw()
	{
		base.StartDraw();
		m_phase = 0;
	}

	public void Update()
	{
		switch (m_phase)
		{
		case 1:
			// 開く
			GetComponent<Animator>().SetTrigger("Start");
			m_scene.UnsetItemList(GameMainScene.ITEM_ID.ITEM_ID_KEY1);
			m_phase++;
			break;
		case 2:
			AnimatorStateInfo info = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			// normalizedTime reaches 1 when the current state has played through once.
			if (1.0f <= info.normalizedTime)
			{
				m_phase++;
				m_timer = 0;
			}
			break;
		case 3:
			m_timer += Time.deltaTime;
			if (m_timer > 0.5f)
			{
				// 扉が開くフラグ
				GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG001_SET_ITEM);
				m_phase = 0;
				m_scene.ChangeBG(2);
			}
			break;
		}
	}


	// クリック処理
	public void OnClick()
	{
		if (m_scene.GetSelectItem() == GameMainScene.ITEM_ID.ITEM_ID_KEY1)
		{
			m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_KEY_NO);
			// クリック禁止
			m_phase = 1;
			m_scene.ClickNG(true);
		}
		else
		{
			m_scene.SetInfoText(100);
			m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_DOOR_NG_NO);
		}
	}
}
