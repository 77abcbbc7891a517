/*
 * Holds three navigation hotspots. Hotspot 0 goes to 43 and hotspot 1 to 46, each blocked by a
 * flag that depends on whether the global clear flag is set. Hotspot 2 always goes to 50. Blocked
 * clicks return before the confirm sound.
 */
using UnityEngine;

/// <summary>
/// BG070クラス.
/// </summary>
public class BG070 : QuizBG
{
	/// <summary>
	/// BG表示開始.
	/// </summary>
	public override void StartDraw()
	{
		base.StartDraw();
	}
	/// <summary>
	/// クリック.
	/// </summary>
	public void OnClick(int no)
	{
		switch (no)
		{
			case 0: // 前.
				if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
				{
					if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG047_ITEM))
					{
						return;
					}
				}
				else
				{
					if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG048_SET_ITEM))
					{
						return;
					}
				}
				m_scene.ChangeBG(43);
				break;
			case 1: // 右.
				if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
				{
					if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG045_ITEM))
					{
						return;
					}
				}
				else
				{
					if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG054_CLEAR))
					{
						return;
					}
				}
				m_scene.ChangeBG(46);
				break;
			case 2: // 奥.
				m_scene.ChangeBG(50);
				break;
		}
		m_scene.KetteiSePlay();
	}
}
