/*
 * Runs a puzzle of images that each turn in 90-degree steps on tap; the right pattern blocks
 * clicks and, after one second, sets BG016_CLEAR and changes to scene 17.
 */
using UnityEngine;

public class BG016 : QuizBG
{
    public GameObject[] m_qImage;

    private int[] m_num;

    private bool m_ok;
    private float m_timer;

    public override void StartDraw()
    {
        base.StartDraw();

        // m_num is built only once and kept, so the rotations survive leaving and re-entering the
        // scene.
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
            RectTransform t = m_qImage[i].GetComponent<RectTransform>();
            t.rotation = Quaternion.Euler(0.0f, 0.0f, m_num[i] * 90);
        }
    }

    public void Update()
    {
        if (m_ok)
        {
            m_timer += Time.deltaTime;
            if (1.0f <= m_timer)
            {
                GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG016_CLEAR);
                m_scene.ChangeBG(17);
                m_ok = false;
            }
        }
    }

    public void OnClick(int no)
    {
        m_scene.CursorSePlay();
        m_num[no]++;
        // Wraps after four steps: a value of 3 tapped becomes 4 and resets to 0, back to 0
        // degrees.
        if (4 <= m_num[no])
        {
            m_num[no] = 0;
        }

        RectTransform t = m_qImage[no].GetComponent<RectTransform>();
        t.rotation = Quaternion.Euler(0.0f, 0.0f, m_num[no] * 90);

        // Indexes 0 to 3 are read, so at least four images are needed.
        if (m_num[0] == 0 && m_num[1] == 1 && m_num[2] == 2 && m_num[3] == 0)
        {
            m_timer = 0.0f;
            m_ok = true;
            m_scene.ClickNG(true);
        }
    }
}
