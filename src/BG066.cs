using UnityEngine;

/// <summary>
/// BG066クラス.
/// </summary>
public class BG066 : QuizBG
{
	/// <summary>
	/// テキスト.
	/// </summary>
	public UnityEngine.UI.Text[] m_text;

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
	/// 文字列だけ.
	/// </summary>
	private readonly string[] m_q = new string[]
	{
		"A", "B", "C", "D",
		"W", "X", "Y", "Z"
	};

	/// <summary>
	/// Start.
	/// </summary>
	public new void Start()
	{
		base.Start();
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
					GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG066_CLEAR2);
				}
				else
				{
					GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG066_CLEAR);
				}
				m_scene.ChangeBG(14);
				m_ok = false;
			}
		}
	}
	/// <summary>
	/// BG表示開始.
	/// </summary>
	public override void StartDraw()
	{
		base.StartDraw();
		if (m_num == null)
		{
			// One counter per text field, made once and kept across entries.
			m_num = new int[m_text.Length];
			for (int i = 0; i < m_num.Length; i++)
			{
				m_num[i] = 0;
			}
		}

		// The clear flag switches the display from digits to letters; both views share the same
		// counters.
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
		{
			for (int i = 0; i < m_num.Length; i++)
			{
				// A counter past 7 as a digit before the clear flag was set wraps into the letters.
				m_num[i] %= m_q.Length;
				m_text[i].text = m_q[m_num[i]];
			}
		}
		else
		{
			for (int i = 0; i < m_num.Length; i++)
			{
				m_text[i].text = "" + m_num[i];
			}
		}
	}
	/// <summary>
	/// ボタンクリック.
	/// </summary>
	public void OnClick(int no)
	{
		m_scene.CursorSePlay();
		m_num[no]++;
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
		{
			// In letter mode the counter wraps after the 8 entries of m_q, from index 7 back to 0.
			if (m_num[no] >= m_q.Length)
			{
				m_num[no] = 0;
			}
			m_text[no].text = m_q[m_num[no]];
			// Indices 0,4,0,6 stand for the letters A,W,A,Y.
			if ((m_num[0] == 0) && (m_num[1] == 4) && (m_num[2] == 0) && (m_num[3] == 6))
			{
				m_timer = 0;
				m_ok = true;
				m_scene.ClickNG(true);
			}
		}
		else
		{
			// In digit mode the value wraps from 9 back to 0.
			if (m_num[no] > 9)
			{
				m_num[no] = 0;
			}
			m_text[no].text = "" + m_num[no];
			if ((m_num[0] == 1) && (m_num[1] == 3) && (m_num[2] == 5) && (m_num[3] == 3))
			{
				m_timer = 0;
				m_ok = true;
				m_scene.ClickNG(true);
			}
		}
	}
}
