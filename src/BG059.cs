using UnityEngine;

/// <summary>
/// BG059クラス.
/// </summary>
public class BG059 : QuizBG
{
	/// <summary>
	/// スイッチ.
	/// </summary>
	public GameObject m_switch;

	/// <summary>
	/// BG068.
	/// </summary>
	public BG068 m_bg068;

	/// <summary>
	/// BG表示開始.
	/// </summary>
	public override void StartDraw()
	{
		base.StartDraw();
		// The switch image follows the saved flag, so it stays on after a reload.
		m_switch.SetActive(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG060_SWITCH_ON));
	}
	/// <summary>
	/// クリック.
	/// </summary>
	public void OnClick()
	{
		// The switch only turns on; further taps do nothing and play no sound.
		if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG060_SWITCH_ON))
		{
			m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_SWITCH_NO);
			m_switch.SetActive(true);
			// The BG068 dials go back to zero as the switch comes on, since BG068 only checks its
			// code after this flag.
			m_bg068.NumberReset();
			GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG060_SWITCH_ON);
			StartSaveData();
		}
	}
}
