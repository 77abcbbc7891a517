/*
 * Runs a dial lock in which each dial in m_qImage shows one child object at a time, and each click
 * advances one dial and wraps it to zero. When BG056_OPEN is set and the dials read 8, 3, 6, 9,
 * Update waits one second, sets BG025_CLEAR and moves to the BG_GAME_026 view, whose StartDraw
 * reacts to that flag. StartDraw must run before the first click, because it allocates m_num.
 */
using UnityEngine;

public class BG025 : QuizBG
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

            for(int i=0;i< m_num.Length; i++)
            {
                m_num[i] = 0;
            }
        }

        for(int i=0;i< m_qImage.Length; i++)
        {
            // m_max ends as the child count of the last dial, and OnClick wraps every dial at that
            // one count.
            m_max = m_qImage[i].transform.childCount;
            for ( int j=0; j<m_max; j++)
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
                GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG025_CLEAR);
                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_026);
                m_ok = false;
            }
        }

    }


    public void NumberReset()
    {
        if(m_num != null)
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

        // Example: with 10 children, a dial at 9 becomes 10, which is not below m_max, so it wraps
        // to 0.
        if(m_num[no] >= m_max)
        {
            m_num[no] = 0;
        }

        for (int j = 0; j < m_max; j++)
        {
            m_qImage[no].transform.GetChild(j).gameObject.SetActive(m_num[no] == j);
        }


        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG056_OPEN) == true && m_num[0] == 8 && m_num[1] == 3 && m_num[2] == 6 && m_num[3] == 9)
        {
            m_timer = 0;
            m_ok = true;
            m_scene.ClickNG(true);
        }

    }

}
