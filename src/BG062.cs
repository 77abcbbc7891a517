/*
 * Works only after the BG061 open flag is set; before that, clicks show info text 103. The first
 * click afterwards grants key 3, sets the BG062 item flag, opens the detail window and saves, and
 * later clicks do nothing. Each StartDraw sets the water and item visuals from those two flags.
 */
using UnityEngine;

/// <summary>
/// BG062クラス.
/// </summary>
public class BG062 : QuizBG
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
	/// BG表示開始.
	/// </summary>
	public override void StartDraw()
	{
		base.StartDraw();
		m_water.SetActive(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG061_OPEN));
		m_Item.SetActive(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG062_ITEM));
	}
	/// <summary>
	/// クリック.
	/// </summary>
	public void OnClick()
	{
		if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG061_OPEN))
		{
			m_scene.SetInfoText(103);
			return;
		}
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG062_ITEM))
		{
			return;
		}
		m_scene.SetItemList(GameMainScene.ITEM_ID.ITEM_ID_KEY3);
		GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG062_ITEM);
		m_Item.SetActive(true);
		m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_KEY3);
		m_scene.KetteiSePlay();
		StartSaveData();
	}
}
