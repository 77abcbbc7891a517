using UnityEngine;

/// <summary>
/// BG069クラス.
/// </summary>
public class BG069 : QuizBG
{
	/// <summary>
	/// 数字の並び.
	/// </summary>
	private int[] m_num;

	/// <summary>
	/// クリアした.
	/// </summary>
	private bool m_ok;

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
		if (m_num == null)
		{
			// Five-press buffer, made once and kept across entries.
			m_num = new int[5] { 0, 0, 0, 0, 0 };
		}
	}
	/// <summary>
	/// Update
	/// </summary>
	public void Update()
	{
		if (m_ok)
		{
			m_timer += Time.deltaTime;
			if (m_timer >= 1f)
			{
				GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG069_CLEAR);
				m_scene.ChangeBG(44);
				m_ok = false;
			}
		}
	}
	/// <summary>
	/// ボタンクリック.
	/// </summary>
	public void OnClick(int no)
	{
		m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_BUTTON_CLICK_NO);
		// 数字繰り上げ.
		for (int i = m_num.Length - 2; 0 <= i; i--)
		{
			// Shift so that m_num[0] is the newest press and the oldest drops off.
			m_num[i + 1] = m_num[i];
		}
		m_num[0] = no;
		// In tap order the accepted sequence is 2,1,1,2,2.
		if ((m_num[0] == 2) && (m_num[1] == 2) && (m_num[2] == 1) && (m_num[3] == 1) && (m_num[4] == 2))
		{
			m_timer = 0;
			m_ok = true;
			m_scene.ClickNG(true);
		}
	}
}
