/*
 * Runs a two-stage draining sequence driven by global flags. StartDraw shows the fully drained
 * state with the card when OPEN2 is set, or starts the second animation when CLEAR2 is set, or
 * shows the water when OPEN is set, or starts the first animation when CLEAR is set. Update plays
 * the bath sound, sets the animator's Start integer to 1 or 2, and waits for the animation to end
 * before recording OPEN or OPEN2. OnClick handles going back to 61 and a spot that leads to 62 or
 * grants the card.
 */
using UnityEngine;

/// <summary>
/// BG063クラス.
/// </summary>
public class BG063 : QuizBG
{
	/// <summary>
	/// 水.
	/// </summary>
	public GameObject m_water;

	/// <summary>
	/// アイテム.
	/// </summary>
	public GameObject m_Item;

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
		// 水が引いた事の確認.
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG061_OPEN2))
		{
			m_water.SetActive(false);
			if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG063_ITEM))
			{
				m_Item.SetActive(false);
			}
			else
			{
				SetDrawObject(m_Item);
			}
		}
		else
		{
			if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG061_CLEAR2))
			{
				// CLEAR2 is tested before OPEN, so the second animation starts even when the first
				// drain was already recorded.
				m_phase = 11;
			}
			else
			{
				if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG061_OPEN))
				{
					SetDrawObject(m_water);
				}
				else
				{
					if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG061_CLEAR))
					{
						m_phase = 1;
					}
				}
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
			case 1: // アニメーション開始.
				m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_BATH_NO);
				GetComponent<Animator>().SetInteger("Start", 1);
				m_phase++;
				break;
			case 11: // アニメーション２開始.
				m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_BATH_NO);
				GetComponent<Animator>().SetInteger("Start", 2);
				m_phase++;
				break;
			case 2:
			case 12:
				// Phases 2 and 12 share the completion wait, and the current phase picks the flag
				// to write. For example, phase 12 records OPEN2.
				AnimatorStateInfo state = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
				if (1.0f <= state.normalizedTime)
				{
					if (m_phase == 2)
					{
						GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG061_OPEN);
					}
					else
					{
						GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG061_OPEN2);
					}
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
	public void OnClick(int no)
	{
		switch (no)
		{
			case 0: // 前.
				// Going back to 61 is refused once the clear flag for the current round is set, so
				// the finished panel cannot be entered again.
				if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
				{
					if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG061_CLEAR2))
					{
						return;
					}
				}
				else
				{
					if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG061_CLEAR))
					{
						return;
					}
				}
				m_scene.ChangeBG(61);
				break;
			case 1:
				if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG062_ITEM))
				{
					m_scene.ChangeBG(62);
				}
				else if ((GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG061_CLEAR2))
					&& (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG063_ITEM)))
				{
					GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG063_ITEM);
					m_scene.AddCardNum();
					m_Item.SetActive(false);
					m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_CARD);
					StartSaveData();
				}
				else
				{
					return;
				}
				break;
		}
		m_scene.KetteiSePlay();
	}
}
