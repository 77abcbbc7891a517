/*
 * Works as a dial puzzle: each m_qImage group shows only the child whose index matches that dial's
 * value. Clicks advance and wrap a dial, and once the BG060 switch flag is set, the combination
 * 2,3,0,1 locks input. One second later, Update sets the BG068 clear flag and moves to background
 * 44. BG059 calls NumberReset when the switch is turned on, so dial settings made before the
 * switch don't persist.
 */
using UnityEngine;

/// <summary>
/// BG068クラス.
/// </summary>
public class BG068 : QuizBG
{
	/// <summary>
	/// 符号.
	/// </summary>
	public GameObject[] m_qImage;

	/// <summary>
	/// 数字の並び.
	/// </summary>
	private int[] m_num;

	/// <summary>
	/// 最大数.
	/// </summary>
	private int m_max;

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
			m_num = new int[m_qImage.Length];
			for (int i = 0; i < m_num.Length; i++)
			{
				m_num[i] = 0;
			}
		}
		for (int i = 0; i < m_qImage.Length; i++)
		{
			// m_max keeps the last group's child count and is the wrap point for every dial in
			// OnClick, so the groups need equal child counts.
			m_max = m_qImage[i].transform.childCount;
			for (int j = 0; j < m_max; j++)
			{
				m_qImage[i].transform.GetChild(j).gameObject.SetActive(m_num[i] == j);
			}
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
				GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG068_CLEAR);
				m_scene.ChangeBG(44);
				m_ok = false;
			}
		}
	}
	/// <summary>
	/// リセット.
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
	/// ボタンクリック.
	/// </summary>
	public void OnClick(int no)
	{
		m_scene.CursorSePlay();
		m_num[no]++;
		if (m_num[no] >= m_max)
		{
			m_num[no] = 0;
		}
		for (int j = 0; j < m_max; j++)
		{
			m_qImage[no].transform.GetChild(j).gameObject.SetActive(m_num[no] == j);
		}
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG060_SWITCH_ON))
		{
			if ((m_num[0] == 2) && (m_num[1] == 3) && (m_num[2] == 0) && (m_num[3] == 1))
			{
				m_timer = 0f;
				m_ok = true;
				m_scene.ClickNG(true);
			}
		}
	}
}
