/*
 * Keeps the last five button presses, newest first, and opens when they match a pattern. The
 * global clear flag decides which pattern counts; before that flag is set, the pattern is checked
 * only once the BG067 clear flag exists. A match locks input, and one second later Update records
 * the matching clear flag and moves to background 63. NumberReset lets another screen wipe the
 * history and does nothing before the first StartDraw.
 */
using UnityEngine;

/// <summary>
/// BG061クラス.
/// </summary>
public class BG061 : QuizBG
{
	/// <summary>
	/// 右.
	/// </summary>
	public GameObject m_right;

	/// <summary>
	/// 左.
	/// </summary>
	public GameObject m_left;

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
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
		{
			m_right.SetActive(false);
			m_left.SetActive(true);
		}
		else
		{
			m_right.SetActive(true);
			m_left.SetActive(false);
		}
		if (m_num == null)
		{
			m_num = new int[5] { 0, 0, 0, 0, 0 };
		}
	}
	/// <summary>
	/// 数字リセット.
	/// </summary>
	public void NumberReset()
	{
		if (m_num == null)
		{
			return;
		}
		for (int i = 0; i < m_num.Length; i++)
		{
			m_num[i] = 0;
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
				if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
				{
					GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG061_CLEAR2);
				}
				else
				{
					GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG061_CLEAR);
				}
				m_scene.ChangeBG(63);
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
			// Walking backward from the end shifts every entry one slot along and drops the
			// oldest. For example, history {1,2,0,0,0} followed by a press of 2 becomes
			// {2,1,2,0,0}.
			m_num[i + 1] = m_num[i];
		}
		m_num[0] = no;
		bool wk_ok = false;
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
		{
			if ((m_num[0] == 2) && (m_num[1] == 2) && (m_num[2] == 1) && (m_num[3] == 2) && (m_num[4] == 2))
			{
				wk_ok = true;
			}
		}
		else
		{
			if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG067_CLEAR))
			{
				if ((m_num[0] == 1) && (m_num[1] == 2) && (m_num[2] == 1) && (m_num[3] == 1) && (m_num[4] == 2))
				{
					wk_ok = true;
				}
			}
		}
		if (wk_ok)
		{
			m_timer = 0;
			m_ok = true;
			m_scene.ClickNG(true);
		}
	}
}
