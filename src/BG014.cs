/*
 * Shows a scene with an upper and a lower openable object, each unlocked by a puzzle in another
 * scene (66 and 65) and each holding an item. StartDraw sets visibility from saved flags. If a
 * puzzle was solved but its opening was not yet recorded, StartDraw queues m_phase so that Update
 * opens that object half a second later, sets its OPEN flag and saves. OnClick routes taps: a
 * closed object opens or leads to its puzzle, and an open one hands over its item once and closes
 * on the next tap.
 */
using UnityEngine;

public class BG014 : QuizBG
{
    public GameObject m_up;
    public GameObject m_down;
    public GameObject m_upItem;
    public GameObject m_upItem2;
    public GameObject m_downItem;
    public GameObject m_light;

    private int m_phase;
    private float m_timer;

    /// <summary>
    /// 0 when nothing is open, 1 when m_up is shown, 2 when m_down is shown; opening one hides the
    /// other, so one value is enough.
    /// </summary>
    private int m_openFlag;

    public override void StartDraw()
    {
        base.StartDraw();

        m_phase = 0;
        m_openFlag = 0;
        m_timer = 0.0f;
        m_up.SetActive(false);
        m_down.SetActive(false);
        m_upItem.SetActive(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG014_UP_ITEM));
        m_downItem.SetActive(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG014_DOWN_ITEM));
        // The second upper item appears only after FLAG_ID_CLEAR and hides once
        // FLAG_ID_BG014_UP_ITEM2 is set.
        m_upItem2.SetActive(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) && !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG014_UP_ITEM2));

        m_light.SetActive(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG060_SWITCH_ON));

        // The checks run in order, so the scene-65 opening wins when both are pending; the upper
        // one still has no OPEN flag and opens on a later visit.
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG066_CLEAR) && !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG066_OPEN))
        {
            m_phase = 1;
        }
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG066_CLEAR2) && !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG066_OPEN2))
        {
            m_phase = 1;
        }
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG065_CLEAR) && !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG065_OPEN))
        {
            m_phase = 2;
        }
    }

    public void Update()
    {
        switch (m_phase)
        {
            case 1:
            case 2:
                // m_timer was zeroed in StartDraw, so the opening plays about 0.5 s after the
                // scene is drawn.
                m_timer += Time.deltaTime;
                if (0.5f <= m_timer)
                {
                    m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_HIKIDASHI_OPEN_NO);
                    m_openFlag = m_phase;
                    // The OPEN flag chosen follows FLAG_ID_CLEAR, pairing with the CLEAR or CLEAR2
                    // flag that queued phase 1.
                    if (m_phase == 1)
                    {
                        m_up.SetActive(true);
                        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
                        {
                            GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG066_OPEN2);
                        }
                        else
                        {
                            GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG066_OPEN);
                        }
                    }
                    else
                    {
                        m_down.SetActive(true);
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG065_OPEN);
                    }
                    // Saving right after setting the OPEN flag keeps the opening from replaying on
                    // the next visit.
                    StartSaveData();
                    // Re-enables clicks, blocked by the BG065 or BG066 puzzle when it was solved.
                    m_scene.ClickNG(false);
                    m_phase = 0;
                }
                break;
        }
    }

    public void OnClick(int no)
    {
        // Open and close branches clear this because they play their own sound; other taps that
        // are not ignored end with KetteiSePlay.
        bool ses = true;

        switch (no)
        {
            case 0:
                // Navigation taps are ignored once the target scene's flag is set; for tap 1 the
                // flag checked depends on FLAG_ID_CLEAR.
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG068_CLEAR))
                {
                    return;
                }
                m_scene.ChangeBG(13);
                break;
            case 1:
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG011_ITEM))
                    {
                        return;
                    }
                }
                else
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG025_CLEAR))
                    {
                        return;
                    }
                }
                m_scene.ChangeBG(12);
                break;
            case 2:
                // The upper object has two rounds: before FLAG_ID_CLEAR it uses the first item and
                // BG066_CLEAR, and after it the second item and BG066_CLEAR2. Example: with
                // FLAG_ID_CLEAR set and CLEAR2 unset, a tap on the closed object goes to scene 66.
                GlobalData.FLAG_ID flagId;
                GlobalData.FLAG_ID clearFlagId;
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
                {
                    flagId = GlobalData.FLAG_ID.FLAG_ID_BG014_UP_ITEM2;
                    clearFlagId = GlobalData.FLAG_ID.FLAG_ID_BG066_CLEAR2;
                }
                else
                {
                    flagId = GlobalData.FLAG_ID.FLAG_ID_BG014_UP_ITEM;
                    clearFlagId = GlobalData.FLAG_ID.FLAG_ID_BG066_CLEAR;
                }

                if (m_openFlag == 1)
                {
                    // While the object is open, the first tap takes the item and leaves the object
                    // open; any later tap closes it.
                    if (!GlobalData.IsFlag(flagId))
                    {
                        GlobalData.SetFlag(flagId);
                        // After FLAG_ID_CLEAR the item is counted with AddCardNum rather than
                        // added to the item list.
                        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
                        {
                            m_upItem2.SetActive(false);
                            m_scene.AddCardNum();
                            m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_CARD);
                        }
                        else
                        {
                            m_scene.SetItemList(GameMainScene.ITEM_ID.ITEM_ID_BOOK);
                            m_upItem.SetActive(false);
                            m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_BOOK);
                        }
                        StartSaveData();
                    }
                    else
                    {
                        ses = false;
                        m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_HIKIDASHI_CLOSE_NO);
                        m_openFlag = 0;
                        m_up.SetActive(false);
                    }
                }
                else
                {
                    if (GlobalData.IsFlag(clearFlagId))
                    {
                        // Once this round's item is taken, the closed object ignores taps and no
                        // longer leads to the puzzle.
                        if (GlobalData.IsFlag(flagId))
                        {
                            return;
                        }

                        ses = false;
                        m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_HIKIDASHI_OPEN_NO);
                        m_openFlag = 1;
                        m_up.SetActive(true);
                        m_down.SetActive(false);
                    }
                    else
                    {
                        m_scene.ChangeBG(66);
                    }
                }
                break;
            case 3:
                // Same take-then-close pattern as tap 2 with a single round; the item goes into
                // the item list.
                if (m_openFlag == 2)
                {
                    if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG014_DOWN_ITEM))
                    {
                        m_scene.SetItemList(GameMainScene.ITEM_ID.ITEM_ID_BLACK_TOWER);
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG014_DOWN_ITEM);
                        m_downItem.SetActive(false);
                        m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_BLACK_TOWER);
                        StartSaveData();
                    }
                    else
                    {
                        ses = false;
                        m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_HIKIDASHI_CLOSE_NO);
                        m_openFlag = 0;
                        m_down.SetActive(false);
                    }
                }
                else
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG065_CLEAR))
                    {
                        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG014_DOWN_ITEM))
                        {
                            return;
                        }
                        ses = false;
                        m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_HIKIDASHI_OPEN_NO);
                        m_openFlag = 2;
                        m_down.SetActive(true);
                        m_up.SetActive(false);
                    }
                    else
                    {
                        m_scene.ChangeBG(65);
                    }
                }
                break;
        }

        if (ses)
        {
            m_scene.KetteiSePlay();
        }
    }
}
