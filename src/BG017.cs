/*
 * Shows a scene with three openable objects, up, left and right, each holding one item. The left
 * one is unlocked by the scene-16 puzzle and the right one by the TOTTE item placed in scene 15.
 * StartDraw queues the first opening of either, and Update plays it half a second later, sets its
 * OPEN flag, re-enables clicks and saves. OnClick opens a closed object or sends the player to its
 * puzzle scene, hands over the item on the next tap and closes the object on the one after. The up
 * object works only after FLAG_ID_CLEAR.
 */
using UnityEngine;

public class BG017 : QuizBG
{
    public GameObject m_left;
    public GameObject m_right;
    public GameObject m_leftItem;
    public GameObject m_rightItem;
    public GameObject m_up;
    public GameObject m_upItem;
    public GameObject m_totte;

    private int m_phase;
    private float m_timer;

    /// <summary>
    /// 0 nothing open, 1 left, 2 right, 3 up; each opening hides the other two.
    /// </summary>
    private int m_openFlag;

    public override void StartDraw()
    {
        base.StartDraw();

        m_phase = 0;
        m_openFlag = 0;
        m_timer = 0.0f;
        m_up.SetActive(false);
        m_left.SetActive(false);
        m_right.SetActive(false);
        m_totte.SetActive(false);
        m_upItem.SetActive(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_UP_ITEM));
        m_leftItem.SetActive(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_LEFT_ITEM));
        m_rightItem.SetActive(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_RIGHT_ITEM));

        // m_totte shows once the TOTTE item has been placed in scene 15.
        m_totte.SetActive(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG015_SET_ITEM));

        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG016_CLEAR) && !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG016_OPEN))
        {
            m_phase = 1;
        }
        // This check comes last, so the right opening wins when both are pending; the left one
        // opens on a later visit because BG016_OPEN is still unset.
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG015_SET_ITEM) && !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG015_OPEN))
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
                m_timer += Time.deltaTime;
                // m_timer was zeroed in StartDraw, so the opening plays about 0.5 s after the
                // scene appears.
                if (0.5f <= m_timer)
                {
                    m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_HIKIDASHI_OPEN_NO);
                    m_openFlag = m_phase;
                    if (m_phase == 1)
                    {
                        m_left.SetActive(true);
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG016_OPEN);
                    }
                    else
                    {
                        m_right.SetActive(true);
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG015_OPEN);
                    }
                    m_phase = 0;
                    // BG015 and BG016 blocked clicks when they led here, so clicks are released
                    // here.
                    m_scene.ClickNG(false);
                    // Saving after setting the OPEN flag keeps the opening from replaying when the
                    // scene is drawn again.
                    StartSaveData();
                }
                break;
        }
    }

    public void OnClick(int no)
    {
        bool ses = true;

        switch (no)
        {
            case 0:
                // The up object stays inert until FLAG_ID_CLEAR is set.
                if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
                {
                    return;
                }

                // Unlike left and right, the up object opens and closes with no sound of its own,
                // and ses stays true, so KetteiSePlay plays for every up tap that is not ignored.
                if (m_openFlag == 3)
                {
                    if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_UP_ITEM))
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_UP_ITEM);
                        m_upItem.SetActive(false);
                        // The up item is counted with AddCardNum, not placed in the item list.
                        m_scene.AddCardNum();
                        m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_CARD);
                        StartSaveData();
                    }
                    else
                    {
                        m_openFlag = 0;
                        m_up.SetActive(false);
                    }
                }
                else
                {
                    // A closed up object whose card was taken ignores taps.
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_UP_ITEM))
                    {
                        return;
                    }

                    m_openFlag = 3;
                    m_up.SetActive(true);
                    m_left.SetActive(false);
                    m_right.SetActive(false);
                }
                break;
            case 1:
                if (m_openFlag == 1)
                {
                    // While the object is open, the first tap takes the item and keeps it open;
                    // the next tap closes it.
                    if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_LEFT_ITEM))
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_LEFT_ITEM);
                        m_leftItem.SetActive(false);
                        m_scene.SetItemList(GameMainScene.ITEM_ID.ITEM_ID_AIR_PARTS2);
                        m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_AIR_PARTS2);
                        StartSaveData();
                    }
                    else
                    {
                        ses = false;
                        m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_HIKIDASHI_CLOSE_NO);
                        m_openFlag = 0;
                        m_left.SetActive(false);
                    }
                }
                else
                {
                    // Before BG016_CLEAR the tap leads to scene 16's puzzle; after it, the left
                    // object reopens until its item is taken.
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG016_CLEAR))
                    {
                        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_LEFT_ITEM))
                        {
                            return;
                        }
                        ses = false;
                        m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_HIKIDASHI_OPEN_NO);
                        m_openFlag = 1;
                        m_left.SetActive(true);
                        m_right.SetActive(false);
                        m_up.SetActive(false);
                    }
                    else
                    {
                        m_scene.ChangeBG(16);
                    }
                }
                break;
            case 2:
                if (m_openFlag == 2)
                {
                    if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_RIGHT_ITEM))
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_RIGHT_ITEM);
                        m_rightItem.SetActive(false);
                        m_scene.SetItemList(GameMainScene.ITEM_ID.ITEM_ID_KEYBOARD);
                        m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_KEYBOARD);
                        StartSaveData();
                    }
                    else
                    {
                        ses = false;
                        m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_HIKIDASHI_CLOSE_NO);
                        m_openFlag = 0;
                        m_right.SetActive(false);
                    }
                }
                else
                {
                    // Unlocked by the placement flag from scene 15 instead of a solved puzzle;
                    // before that flag is set, the tap leads to scene 15.
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG015_SET_ITEM))
                    {
                        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_RIGHT_ITEM))
                        {
                            return;
                        }
                        ses = false;
                        m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_HIKIDASHI_OPEN_NO);
                        m_openFlag = 2;
                        m_right.SetActive(true);
                        m_left.SetActive(false);
                        m_up.SetActive(false);
                    }
                    else
                    {
                        m_scene.ChangeBG(15);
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
