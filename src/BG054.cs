/*
 * A row of digit wheels shown in m_text: each click advances one digit, and the code 4, 5, 6, 3 on
 * the first four wheels sets FLAG_ID_BG054_CLEAR and moves to background 55 after one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class BG054 : QuizBG
{
    public Text[] m_text;
    int[] m_num;
    private bool m_ok;
    private float m_timer;

    public override void StartDraw()
    {
        base.StartDraw();
        // Digits are created once and kept, so a partly set code survives leaving and returning.
        if (null == m_num)
        {
            m_num = new int[m_text.Length];
            for (int i = 0; i < m_num.Length; ++i)
            {
                m_num[i] = 0;
            }
        }
        for (int i = 0; i < m_num.Length; ++i)
        {
            m_text[i].text = "" + m_num[i];
        }
    }

    public void Update()
    {
        if (m_ok)
        {
            m_timer += Time.deltaTime;
            if (m_timer >= 1f)
            {
                GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG054_CLEAR);
                m_scene.ChangeBG(55);
                m_ok = false;
            }
        }
    }

    public void OnClick(int no)
    {
        m_scene.CursorSePlay();
        m_num[no]++;
        // Wraps 9 back to 0: a wheel at 9 becomes 10 here, then 0.
        if (m_num[no] > 9)
        {
            m_num[no] = 0;
        }
        m_text[no].text = "" + m_num[no];
        if (m_num [0] == 4 && m_num [1] == 5 && m_num [2] == 6 && m_num [3] == 3)
        {
            m_timer = 0f;
            m_ok = true;
            m_scene.ClickNG(true);
        }
    }
}
