/*
 * Shows two drawers that open by themselves after a clear on the BG040 board and then hand out one
 * key each. StartDraw picks a pending opening from the clear and open flags; Update waits half a
 * second, shows the drawer, sets its open flag, calls ClickNG(false) and saves. OnClick then lets
 * the player take the key, close a drawer or reopen it, showing one drawer at a time. The right
 * drawer goes with the white clear and KEY2, the left with the black clear and KEY4.
 */
using UnityEngine;

public class BG041 : QuizBG
{
    public GameObject m_left;
    public GameObject m_right;

    public GameObject m_leftItem;
    public GameObject m_rightItem;

    /// <summary>
    /// 0 idle, 1 open the right drawer, 2 open the left drawer.
    /// </summary>
    private int m_phase;
    private float m_timer;
    /// <summary>
    /// Drawer currently shown: 0 none, 1 right, 2 left, matching the phase that opened it.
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
        m_rightItem.SetActive(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG041_RIGHT_ITEM));
        m_leftItem.SetActive(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG041_LEFT_ITEM));
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_WHITE_CLEAR) && !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_WHITE_OPEN))
        {
            m_phase = 1;
        }
        // If both clears are pending, this later check wins and only the left drawer opens on this
        // draw; the right one stays pending for a later StartDraw.
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_BLACK_CLEAR) && !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_BLACK_OPEN))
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
            {
                // m_timer is zeroed only in StartDraw, which is enough because at most one opening
                // runs per draw.
                m_timer += Time.deltaTime;
                if (m_timer >= 0.5f)
                {
                    m_openFlag = m_phase;
                    m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_HIKIDASHI_OPEN_NO);
                    if (m_phase == 1)
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_WHITE_OPEN);
                        m_right.SetActive(true);
                    }
                    else
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_BLACK_OPEN);
                        m_left.SetActive(true);
                    }
                    m_phase = 0;
                    m_scene.ClickNG(false);
                    // Saving the open flag keeps the automatic opening from running again.
                    StartSaveData();
                }
                break;
            }
        }
    }

    public void OnClick(int no)
    {
        // Drawer opening and closing play their own sounds, so se is cleared there and the
        // decision sound plays only for going back, taking a key or other click numbers.
        bool se = true;
        switch(no)
        {
            case 0:
                // The way back to background 40 closes once the left drawer has opened.
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_BLACK_OPEN))
                {
                    return;
                }
                m_scene.ChangeBG(40);
                break;
            case 1:
                // Left drawer shown: the first click takes KEY4, a later click closes it.
                if ( m_openFlag == 2)
                {
                    if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG041_LEFT_ITEM))
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG041_LEFT_ITEM);
                        m_leftItem.SetActive(false);
                        m_scene.SetItemList(GameMainScene.ITEM_ID.ITEM_ID_KEY4);
                        m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_KEY4);
                        StartSaveData();
                    }
                    else
                    {
                        se = false;
                        m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_HIKIDASHI_CLOSE_NO);
                        m_openFlag = 0;
                        m_left.SetActive(false);
                    }
                }
                else if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_BLACK_CLEAR))
                {
                    // A closed left drawer reopens only after the black clear and only while its
                    // key is still inside; once the key is taken it stays shut.
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG041_LEFT_ITEM))
                    {
                        return;
                    }
                    se = false;
                    m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_HIKIDASHI_OPEN_NO);
                    m_openFlag = 2;
                    m_left.SetActive(true);
                    m_right.SetActive(false);
                }
                else
                {
                    return;
                }
                break;
            case 2:
                // Same handling for the right drawer, gated by the white clear and holding KEY2.
                if (m_openFlag == 1)
                {
                    if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG041_RIGHT_ITEM))
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG041_RIGHT_ITEM);
                        m_rightItem.SetActive(false);
                        m_scene.SetItemList(GameMainScene.ITEM_ID.ITEM_ID_KEY2);
                        m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_KEY2);
                        StartSaveData();
                    }
                    else
                    {
                        se = false;
                        m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_HIKIDASHI_CLOSE_NO);
                        m_openFlag = 0;
                        m_right.SetActive(false);
                    }
                }
                else if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_WHITE_CLEAR))
                {
                    if (GlobalData.IsFlag (GlobalData.FLAG_ID.FLAG_ID_BG041_RIGHT_ITEM))
                    {
                        return;
                    }
                    se = false;
                    m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_HIKIDASHI_OPEN_NO);
                    m_openFlag = 1;
                    m_right.SetActive(true);
                    m_left.SetActive(false);
                }
                else
                {
                    return;
                }
                break;
        }
        if (se == true)
        {
            m_scene.KetteiSePlay();
        }
    }
}
