/*
 * Runs a six-dial lock in which each click advances one dial's shown child and wraps it to zero.
 * Unlike the other locks, no flag gates this one. When the dials read 1, 2, 2, 0, 1, 2, Update
 * waits one second, sets BG030_CLEAR and moves to the BG_GAME_031 view, whose StartDraw opens its
 * right side on that flag.
 */
using UnityEngine;

public class BG030 : QuizBG
{
    public GameObject[] m_qImage = null;
    int[] m_num;

    int m_max;

    bool m_ok = false;
    float m_timer;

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
            // m_max ends as the last dial's child count, and OnClick wraps every dial at it.
            // Example: with 3 children, a dial at 2 goes to 3 and wraps to 0.
            m_max = m_qImage[i].transform.childCount;
            for (int j = 0; j < m_max; j++)
            {
                m_qImage[i].transform.GetChild(j).gameObject.SetActive(m_num[i] == j);
            }
        }


    }

    /// <summary>
    /// 準備動作-更新
    /// </summary>
    public void Update()
    {

        if (m_ok == true)
        {
            m_timer += Time.deltaTime;
            if (m_timer >= 1.0f)
            {
                GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG030_CLEAR);
                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_031);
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

        if (m_num[no] >= m_max)
        {
            m_num[no] = 0;
        }

        for (int j = 0; j < m_max; j++)
        {
            m_qImage[no].transform.GetChild(j).gameObject.SetActive(m_num[no] == j);
        }


        if (m_num[0] == 1 && m_num[1] == 2 && m_num[2] == 2 && m_num[3] == 0 && m_num[4] == 1 && m_num[5] == 2)
        {
            m_timer = 0;
            m_ok = true;
            m_scene.ClickNG(true);
        }

    }

}
