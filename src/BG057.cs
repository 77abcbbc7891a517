/*
 * Opens a door automatically once the BG056 set-item flag exists, and also holds an item spot and
 * navigation hotspots. StartDraw hides the door and item, then either draws the open door or
 * starts the phase sequence. Update waits over 0.5 seconds, then opens the door, resets the linked
 * BG025 puzzle, records and saves the open flag, and starts script 4 if its flag is not yet set.
 * OnClick dispatches by hotspot index and plays the confirm sound only when it navigates or
 * changes something.
 */
using UnityEngine;

/// <summary>
/// BG057クラス.
/// </summary>
public class BG057 : QuizBG
{
	/// <summary>
	/// BG025.
	/// </summary>
	public BG025 m_bg025;

	/// <summary>
	/// 扉.
	/// </summary>
	public GameObject m_door;

	/// <summary>
	/// アイテム.
	/// </summary>
	public GameObject m_item;

	/// <summary>
	/// フェーズ管理.
	/// </summary>
	private int m_phase;

	/// <summary>
	/// タイマー.
	/// </summary>
	private float m_timer;


	/// <summary>
	/// BG表示開始.
	/// </summary>
	public override void StartDraw()
	{
		base.StartDraw();
		m_phase = 0;
		m_item.SetActive(false);
		m_door.SetActive(false);
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG056_OPEN))
		{
			SetDrawObject(m_door);
		}
		else
		{
			if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG056_SET_ITEM))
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
			case 1:
				// The timer is not cleared in StartDraw, so this phase resets it to make each
				// reveal wait from zero.
				m_timer = 0f;
				m_phase++;
				break;
			case 2: // 開く.
				m_timer += Time.deltaTime;
				if (m_timer > 0.5f)
				{
					m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_TANA_OPEN_NO);
					SetDrawObject(m_door);
					m_bg025.NumberReset();
					GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG056_OPEN);
					m_phase = 0;
					m_scene.ClickNG(false);
					StartSaveData();
					if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_SCRIPT_004))
					{
						m_scene.StartScript(4);
					}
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
			case 0: // 扉.
				if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG056_OPEN))
				{
					return;
				}
				m_scene.ChangeBG(56);
				break;
			case 1: // アイテム.
				if ((GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_RIGHT_ITEM2))
					&& (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG057_ITEM)))
				{
					// The first qualifying click only shows the item. A second click while it is
					// visible removes the remote from the list and adds a card.
					if (m_item.activeSelf)
					{
						m_scene.UnsetItemList(GameMainScene.ITEM_ID.ITEM_ID_REMOCON);
						GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG057_ITEM);
						m_scene.AddCardNum();
						m_item.SetActive(false);
						m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_CARD);
						StartSaveData();
					}
					else
					{
						m_item.SetActive(true);
					}
				}
				else
				{
					return;
				}
				break;
			case 2: // 奥の部屋.
				if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG025_CLEAR))
				{
					return;
				}
				m_scene.ChangeBG(53);
				break;
			case 3: // 右.
				if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG055_ITEM))
				{
					return;
				}
				m_scene.ChangeBG(55);
				break;
		}
		m_scene.KetteiSePlay();
	}
}
