/*
 * Runs a three-dial lock like the BG025 one: each click advances one dial's shown child and wraps
 * it to zero. With BG048_SET_ITEM set and the dials at 0, 2, 3, Update waits one second, removes
 * ITEM_ID_DISH2 from the item list, sets BG027_CLEAR and moves to the BG_GAME_028 view, which
 * opens its cover on that flag.
 */
using UnityEngine;

public class BG027 : QuizBG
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
                m_scene.UnsetItemList(GameMainScene.ITEM_ID.ITEM_ID_DISH2);
                GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG027_CLEAR);
                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_028);
                m_ok = false;
            }
        }

    }


    /// <summary>
    /// Clears only the stored values; the shown children change at the next StartDraw.
    /// </summary>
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


        // The answer is checked after every click, so the lock completes the moment the dials
        // reach 0, 2, 3.
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG048_SET_ITEM) == true && m_num[0] == 0 && m_num[1] == 2 && m_num[2] == 3)
        {
            m_timer = 0;
            m_ok = true;
            m_scene.ClickNG(true);
        }

    }

}
