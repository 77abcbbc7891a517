using UnityEngine;

/// <summary>
/// BG060クラス.
/// </summary>
public class BG060 : QuizBG
{
	/// <summary>
	/// 照明.
	/// </summary>
	public GameObject m_light;

	/// <summary>
	/// BG表示開始.
	/// </summary>
	public override void StartDraw()
	{
		base.StartDraw();
		// The light shows once the BG059 switch flag is set.
		m_light.SetActive(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG060_SWITCH_ON));
	}
	/// <summary>
	/// クリック.
	/// </summary>
	public void OnClick(int no)
	{
		switch (no)
		{
			case 0: // 前.
				m_scene.ChangeBG(50);
				break;
			case 1: // 扉.
				if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG060_SWITCH_ON))
				{
					// Once the switch is on, the door tap is ignored.
					return;
				}
				m_scene.ChangeBG(59);
				break;
		}
		m_scene.KetteiSePlay();
	}
}
