/*
 * Shows a sealed cover over an item and reveals it once, half a second after the BG054 clear flag
 * is set. StartDraw picks the starting state from global flags. Update runs the timed reveal and
 * records the BG054 open flag. OnClick either toggles the cover or hands out the item on the first
 * click while the cover is shown.
 */
using UnityEngine;

/// <summary>
/// BG055クラス.
/// </summary>
public class BG055 : QuizBG
{
	/// <summary>
	/// 封印.
	/// </summary>
	public GameObject m_cover;

	/// <summary>
	/// アイテム.
	/// </summary>
	public GameObject m_Item;

	/// <summary>
	/// 封印演出用フェーズ.
	/// </summary>
	private int m_phase;

	/// <summary>
	/// 封印演出用タイマー.
	/// </summary>
	private float m_timer;

	/// <summary>
	/// 表示状態フラグ.
	/// </summary>
	private int m_openFlag;

	/// <summary>
	/// BG表示開始.
	/// </summary>
	public override void StartDraw()
	{
		base.StartDraw();
		m_phase = 0;
		m_openFlag = 0;
		m_timer = 0f;
		m_cover.SetActive(false);
		// The item stays visible until the BG055 item flag is set, so coming back after collecting
		// it keeps it hidden.
		m_Item.SetActive(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG055_ITEM));
		// 棚全開放用のフラグが立っていなければ演出開始.
		if ((GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG054_CLEAR)) && (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG054_OPEN)))
		{
			m_phase = 1;
		}
	}
	/// <summary>
	/// 演出処理.
	/// </summary>
	public void Update()
	{
		switch (m_phase)
		{
			case 1: // 0.5秒待つ.
				m_timer += Time.deltaTime;
				if (m_timer >= 0.5f)
				{
					m_openFlag = 1;
					m_phase = 0;
					m_cover.SetActive(true);
					m_scene.ClickNG(false);
					// Setting this flag makes the StartDraw condition false, so the timed reveal
					// runs only on the first visit after the clear.
					GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG054_OPEN);
					StartSaveData();
				}
				break;
		}
	}
	/// <summary>
	/// クリック.
	/// </summary>
	public void OnClick()
	{
		if (m_openFlag == 1)
		{
			// 封印解く時.
			if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG055_ITEM))
			{
				m_scene.SetItemList(GameMainScene.ITEM_ID.ITEM_ID_SPANA);
				GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG055_ITEM);
				m_Item.SetActive(false);
				m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_SPANA);
				StartSaveData();
			}
			else
			{
				m_openFlag = 0;
				m_cover.SetActive(false);
			}
		}
		else
		{
			if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG054_CLEAR))
			{
				if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG055_ITEM))
				{
					// Returns before the confirm sound, so clicks after the item is collected are
					// silent.
					return;
				}
				// クリアしていたら封印を表示する。
				m_openFlag = 1;
				m_cover.SetActive(true);
			}
			else
			{
				// 本棚に移動.
				m_scene.ChangeBG(54);
			}
		}
		m_scene.KetteiSePlay();
	}
}
