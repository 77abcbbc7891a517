/*
 * Accepts key 2 as the only valid item: clicking with it selected locks input and starts phase 1,
 * and other selections show info text 100 with a reject sound. Update plays the sound and
 * animation and removes the key. When the animation completes, it sets the BG058 set-item flag and
 * switches to background 64.
 */
using UnityEngine;

/// <summary>
/// BG058クラス.
/// </summary>
public class BG058 : QuizBG
{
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
	}
	/// <summary>
	/// 演出処理.
	/// </summary>
	public void Update()
	{
		switch (m_phase)
		{
			case 1: // 音鳴らす.
				m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_KEY_NO);
				GetComponent<Animator>().SetTrigger("Start");
				m_scene.UnsetItemList(GameMainScene.ITEM_ID.ITEM_ID_KEY2);
				m_phase++;
				break;
			case 2: // 表示.
				AnimatorStateInfo state = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
				if (1.0f <= state.normalizedTime)
				{
					GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG058_SET_ITEM);
					m_phase = 0;
					m_scene.ChangeBG(64);
				}
				break;
		}
	}
	/// <summary>
	/// クリック.
	/// </summary>
	public void OnClick()
	{

		if (m_scene.GetSelectItem() == GameMainScene.ITEM_ID.ITEM_ID_KEY2)
		{
			m_scene.KetteiSePlay();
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
