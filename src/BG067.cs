/*
 * Works as a letter-dial box with three visual states: empty, item placed (BG018 set-item flag),
 * and opened (BG067 clear flag). Each click advances one dial through m_q and wraps after the last
 * letter. Once the BG031 right-item flag is set, indices 4,3,3,6 lock input and start the
 * sequence. Update waits half a second, plays the opening animation, swaps to the opened view,
 * resets the animator, then removes the remote, records the clear flag and saves.
 */
using UnityEngine;

/// <summary>
/// BG067クラス.
/// </summary>
public class BG067 : QuizBG
{
	/// <summary>
	/// BG061.
	/// </summary>
	public BG061 m_bg061;

	/// <summary>
	/// 初期状態.
	/// </summary>
	public GameObject m_first;

	/// <summary>
	/// 箱に入れた状態.
	/// </summary>
	public GameObject m_second;

	/// <summary>
	/// ボタン押した後状態.
	/// </summary>
	public GameObject m_third;

	/// <summary>
	/// テキスト.
	/// </summary>
	public UnityEngine.UI.Text[] m_text;

	/// <summary>
	/// 数字の並び.
	/// </summary>
	private int[] m_num;

	/// <summary>
	/// フェーズ.
	/// </summary>
	private int m_phase;

	/// <summary>
	/// タイマー.
	/// </summary>
	private float m_timer;

	/// <summary>
	/// 文字列だけ.
	/// </summary>
	private readonly string[] m_q = new string[]
	{
		"A", "E", "I", "M",
		"N", "V", "W"
	};

	/// <summary>
	/// BG表示開始.
	/// </summary>
	public override void StartDraw()
	{
		base.StartDraw();
		if (m_num == null)
		{
			m_num = new int[m_text.Length];
			for (int i = 0; i < m_num.Length; i++)
			{
				m_num[i] = 0;
			}
		}
		for (int i = 0; i < m_num.Length; i++)
		{
			m_text[i].text = m_q[m_num[i]];
		}
		m_third.SetActive(false);
		m_second.SetActive(false);
		m_first.SetActive(false);
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG067_CLEAR))
		{
			SetDrawObject(m_third);
		}
		else
		{
			if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG018_SET_ITEM))
			{
				m_second.SetActive(true);
			}
			else
			{
				m_first.SetActive(true);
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
				m_timer += Time.deltaTime;
				if (m_timer >= 0.5f)
				{
					GetComponent<Animator>().SetBool("Start", true);
					m_phase++;
				}
				break;
			case 2:
				AnimatorStateInfo state = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
				if (1.0f <= state.normalizedTime)
				{
					m_second.SetActive(false);
					SetDrawObject(m_third);
					m_phase++;
					GetComponent<Animator>().SetBool("Start", false);
					// Clearing the bool and firing Reset sends the animator back. Phase 3 finishes
					// only once normalizedTime reads 0 or less.
					GetComponent<Animator>().SetTrigger("Reset");
				}
				break;
			case 3:
				state = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
				if (0f >= state.normalizedTime)
				{
					m_scene.ClickNG(false);
					m_scene.UnsetItemList(GameMainScene.ITEM_ID.ITEM_ID_REMOCON);
					GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG067_CLEAR);
					// Clearing BG061's history means presses made there before this box was solved
					// don't count toward the pattern it now checks.
					m_bg061.NumberReset();
					StartSaveData();
					m_phase = 0;
				}
				break;
		}
	}
	/// <summary>
	/// ボタンクリック.
	/// </summary>
	public void OnClick(int no)
	{
		// Ignoring clicks while a phase runs keeps the letters from changing during the animation.
		if (m_phase != 0)
		{
			return;
		}
		m_num[no]++;
		if (m_num[no] >= m_q.Length)
		{
			m_num[no] = 0;
		}
		m_text[no].text = m_q[m_num[no]];
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_RIGHT_ITEM))
		{
			if ((m_num[0] == 4) && (m_num[1] == 3) && (m_num[2] == 3) && (m_num[3] == 6))
			{
				m_timer = 0f;
				m_phase = 1;
				m_scene.ClickNG(true);
			}
		}
		m_scene.CursorSePlay();
	}
}
