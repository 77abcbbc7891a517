/*
 * Runs a four-slot letter lock in which each click cycles one slot through m_q and wraps after the
 * last entry. Slot values are indexes into m_q, so the answer 1, 0, 3, 2 reads J, A, Q, K. On a
 * match, Update waits one second, sets BG035_CLEAR and moves to the BG_GAME_036 view, which opens
 * its cover on that flag.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class BG035 : QuizBG
{
    public Text[] m_text = null;
    readonly string[] m_q = {
        "A",
        "J",
        "K",
        "Q",
    };
    int[] m_num;

    bool m_ok = false;
    float m_timer;

    public void Update()
    {

        if (m_ok == true)
        {
            m_timer += Time.deltaTime;
            if (m_timer >= 1.0f)
            {
                GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG035_CLEAR);
                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_036);
                m_ok = false;
            }
        }

    }

    public override void StartDraw()
    {
        base.StartDraw();

        if (m_num == null)
        {
            // m_num is created once and then kept, so the chosen letters remain when the view is
            // shown again.
            m_num = new int[m_text.Length];

            for(int i = 0; i < m_num.Length; i++)
            {
                m_num[i] = 0;
            }
        }

        for (int i = 0; i < m_num.Length; i++)
        {
            m_text[i].text = m_q[m_num[i]];
        }
    }


    public void OnClick(int no)
    {
        m_scene.CursorSePlay();
        m_num[no]++;

        if(m_num[no] >= m_q.Length)
        {
            m_num[no] = 0;
        }

        m_text[no].text = m_q[m_num[no]];


        if (m_num[0] == 1 && m_num[1] == 0 && m_num[2] == 3 && m_num[3] == 2)
        {
            m_timer = 0;
            m_ok = true;
            m_scene.ClickNG(true);
        }

    }

}
