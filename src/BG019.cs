/*
 * Runs a dial puzzle: each image shows one child at a time, and a tap moves it to the next child.
 * The answer counts only after BG021_SET_ITEM; the pattern 1, 2, 0, 3 sets BG019_CLEAR and changes
 * to scene 18 a second later.
 */
using UnityEngine;

public class BG019 : QuizBG
{
    public GameObject[] m_qImage;

    private int[] m_num;
    /// <summary>
    /// Set in StartDraw to the child count of the last image and used as the wrap limit for every
    /// image in OnClick, so the images are expected to share one count.
    /// </summary>
    private int m_max;

    private bool m_ok;
    private float m_timer;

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
            m_max = m_qImage[i].transform.childCount;
            for (int j = 0; j < m_max; j++)
            {
                m_qImage[i].transform.GetChild(j).gameObject.SetActive(m_num[i] == j);
            }
        }
    }

    public void Update()
    {
        if (m_ok)
        {
            m_timer += Time.deltaTime;
            if (1.0f <= m_timer)
            {
                GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG019_CLEAR);
                m_scene.ChangeBG(18);
                m_ok = false;
            }
        }
    }

    public void NumberReset()
    {
        if (m_num != null)
        {
            for (int i = 0; i < m_num.Length; i++)
            {
                m_num[i] = 0;
            }
        }
    }

    public void OnClick(int no)
    {
        m_scene.CursorSePlay();
        m_num[no]++;
        // With four children, index 3 tapped becomes 4 and wraps to 0.
        if (m_max <= m_num[no])
        {
            m_num[no] = 0;
        }

        for (int i = 0; i < m_max; i++)
        {
            m_qImage[no].transform.GetChild(i).gameObject.SetActive(m_num[no] == i);
        }

        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG021_SET_ITEM))
        {
            if (m_num[0] == 1 && m_num[1] == 2 && m_num[2] == 0 && m_num[3] == 3)
            {
                m_timer = 0.0f;
                m_ok = true;
                m_scene.ClickNG(true);
            }
        }
    }
}
