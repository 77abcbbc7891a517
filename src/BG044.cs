/*
 * Shows two compartments that open by themselves after the puzzles on backgrounds 69 and 68 are
 * cleared, holding ITEM_ID_WHITE_TOWER and ITEM_ID_TOTTE. Before its clear, clicking a side leads
 * to that puzzle's background instead. StartDraw selects a pending opening, Update shows it after
 * half a second, sets its open flag, calls ClickNG(false) and saves, and OnClick then takes the
 * item, closes a side or reopens it. Unlike BG041 no drawer sound is played, and every click that
 * doesn't return plays the decision sound.
 */
using UnityEngine;

public class BG044 : QuizBG
{
public GameObject m_left;
public GameObject m_right;

public GameObject m_leftItem;
public GameObject m_rightItem;

    /// <summary>
    /// 0 idle, 1 open the left side (BG069 cleared), 2 open the right side (BG068 cleared).
    /// </summary>
    private int m_phase;
    private float m_timer;
    /// <summary>
    /// Side currently shown: 0 none, 1 left, 2 right.
    /// </summary>
    private int m_openFlag;

    public override void StartDraw()
    {
        base.StartDraw();
        m_phase = 0;
        m_openFlag = 0;
        m_timer = 0f;
        m_left.SetActive(false);
        m_right.SetActive(false);
        m_rightItem.SetActive(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG044_RIGHT_ITEM));
        m_leftItem.SetActive(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG044_LEFT_ITEM));
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG069_CLEAR) && !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG069_OPEN))
        {
            m_phase = 1;
        }
        // If both are pending, the right side opens on this draw and the left waits for a later
        // StartDraw.
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG068_CLEAR) && !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG068_OPEN))
        {
            m_phase = 2;
        }
    }

    public void Update()
    {
        switch(m_phase)
        {
            case 1:
            case 2:
                m_timer += Time.deltaTime;
                if(m_timer >= 0.5f)
                {
                    // The opened side becomes the shown one, so the next click on it takes the
                    // item.
                    m_openFlag = m_phase;
                    if(m_phase == 1)
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG069_OPEN);
                        m_left.SetActive(true);
                    }
                    else
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG068_OPEN);
                        m_right.SetActive(true);
                    }
                    m_phase = 0;
                    m_scene.ClickNG(false);
                    StartSaveData();
                }
                break;
        }
    }


    public void OnClick(int no)
    {
        switch(no)
        {
            case 0:
                // Left side shown: the first click takes the white tower used on the BG040 board;
                // a later click closes it.
                if ( m_openFlag == 1)
                {
                    if(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG044_LEFT_ITEM))
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG044_LEFT_ITEM);
                        m_leftItem.SetActive(false);
                        m_scene.SetItemList(GameMainScene.ITEM_ID.ITEM_ID_WHITE_TOWER);
                        m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_WHITE_TOWER);
                        StartSaveData();
                    }
                    else
                    {
                        m_openFlag = 0;
                        m_left.SetActive(false);
                    }
                }
                else if(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG069_CLEAR))
                {
                    // Reopening works only while the tower is still inside.
                    if(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG044_LEFT_ITEM))
                    {
                        return;
                    }
                    m_openFlag = 1;
                    m_left.SetActive(true);
                    m_right.SetActive(false);
                }
                else
                {
                    // Before the BG069 clear this side is the way into that puzzle; the right side
                    // does the same for BG068.
                    m_scene.ChangeBG(69);
                }
                break;
            case 1:
                if (m_openFlag == 2)
                {
                    if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG044_RIGHT_ITEM))
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG044_RIGHT_ITEM);
                        m_rightItem.SetActive(false);
                        m_scene.SetItemList(GameMainScene.ITEM_ID.ITEM_ID_TOTTE);
                        m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_TOTTE);
                        StartSaveData();
                    }
                    else
                    {
                        m_openFlag = 0;
                        m_right.SetActive(false);
                    }
                }
                else if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG068_CLEAR))
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG044_RIGHT_ITEM))
                    {
                        return;
                    }
                    m_openFlag = 2;
                    m_right.SetActive(true);
                    m_left.SetActive(false);
                }
                else
                {
                    m_scene.ChangeBG(68);
                }
                break;
        }
        m_scene.KetteiSePlay();
    }
}
