/*
 * Shows a scene with a left and a right openable object and a spot that takes the KEYBOARD item.
 * StartDraw queues the first opening after a dial puzzle is solved: scene 19 for the right object
 * and scene 20 for the left. Update plays that opening half a second later, sets the OPEN flag and
 * saves. Using the KEYBOARD item on tap 1 starts an animation in phases 10 and 11 that removes the
 * item and records the placement. Other taps navigate to other scenes or open, loot and close the
 * two objects.
 */
using UnityEngine;

public class BG018 : QuizBG
{
    public GameObject m_left;
    public GameObject m_right;
    public GameObject m_leftItem;
    public GameObject m_rightItem;
    public GameObject m_keyboard;

    /// <summary>
    /// 0 idle; 1 and 2 the pending opening of right and left; 10 and 11 the keyboard animation.
    /// </summary>
    private int m_phase;
    private float m_timer;

    /// <summary>
    /// 0 nothing open, 1 right open (from scene 19), 2 left open (from scene 20).
    /// </summary>
    private int m_openFlag;

    public override void StartDraw()
    {
        base.StartDraw();

        m_phase = 0;
        m_openFlag = 0;
        m_timer = 0.0f;
        m_left.SetActive(false);
        m_right.SetActive(false);
        m_rightItem.SetActive(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG018_RIGHT_ITEM));
        m_leftItem.SetActive(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG018_LEFT_ITEM));

        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG019_CLEAR) && !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG019_OPEN))
        {
            m_phase = 1;
        }
        // This check comes last, so the left opening wins when both puzzles are pending; the right
        // one follows on a later visit.
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG020_CLEAR) && !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG020_OPEN))
        {
            m_phase = 2;
        }

        // Once the keyboard has been placed, it is passed to SetDrawObject on each draw.
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG018_SET_ITEM))
        {
            SetDrawObject(m_keyboard);
        }
    }

    public void Update()
    {
        switch (m_phase)
        {
            case 1:
            case 2:
                m_timer += Time.deltaTime;
                if (0.5f <= m_timer)
                {
                    // m_timer was zeroed in StartDraw, so this runs about 0.5 s after the scene
                    // appears.
                    m_openFlag = m_phase;
                    m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_TANA_OPEN_NO);
                    if (m_phase == 1)
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG019_OPEN);
                        m_right.SetActive(true);
                    }
                    else
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG020_OPEN);
                        m_left.SetActive(true);
                    }
                    StartSaveData();
                    m_phase = 0;
                    // The dial puzzle in scene 19 or 20 blocked clicks when it was solved; they
                    // are released here.
                    m_scene.ClickNG(false);
                }
                break;
            case 10:
                // Clicks stay blocked from OnClick until phase 11 sees the animation end.
                GetComponent<Animator>().SetTrigger("Start");
                m_scene.UnsetItemList(GameMainScene.ITEM_ID.ITEM_ID_KEYBOARD);
                m_phase++;
                break;
            case 11:
                AnimatorStateInfo info = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
                // normalizedTime reaches 1 when one play of layer 0's current state has finished.
                if (1.0f <= info.normalizedTime)
                {
                    GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG018_SET_ITEM);
                    m_phase = 0;
                    m_scene.ClickNG(false);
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
                // Navigation to scene 22 stops once its card is taken after FLAG_ID_CLEAR, or once
                // the scene-19 dials are solved before it.
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG022_ITEM))
                    {
                        return;
                    }
                }
                else
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG019_CLEAR))
                    {
                        return;
                    }
                }
                m_scene.ChangeBG(22);
                break;
            case 1:
                // A tap with the KEYBOARD item selected starts placement, and ses stays true, so
                // KetteiSePlay also plays. Without the item, the tap goes to scene 67 unless the
                // puzzle flag for the current round is set.
                if (m_scene.GetSelectItem() == GameMainScene.ITEM_ID.ITEM_ID_KEYBOARD)
                {
                    m_phase = 10;
                    m_scene.ClickNG(true);
                }
                else
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
                    {
                        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG061_CLEAR2))
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG061_CLEAR))
                        {
                            return;
                        }
                    }
                    m_scene.ChangeBG(67);
                }

                break;
            case 2:
                // While the object is open, the first tap takes the item and keeps it open; the
                // next tap closes it.
                if (m_openFlag == 2)
                {
                    if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG018_LEFT_ITEM))
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG018_LEFT_ITEM);
                        m_leftItem.SetActive(false);
                        m_scene.SetItemList(GameMainScene.ITEM_ID.ITEM_ID_KEY1);
                        m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_KEY1);
                        StartSaveData();
                    }
                    else
                    {
                        ses = false;
                        m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_TANA_CLOSE_NO);
                        m_openFlag = 0;
                        m_left.SetActive(false);
                    }
                }
                else
                {
                    // Before BG020_CLEAR the tap leads to scene 20's dials; after it, the left
                    // object reopens until its item is taken.
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG020_CLEAR))
                    {
                        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG018_LEFT_ITEM))
                        {
                            return;
                        }
                        // ses is cleared because the opening plays its own sound instead of
                        // KetteiSePlay.
                        ses = false;
                        m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_TANA_OPEN_NO);
                        m_openFlag = 2;
                        m_left.SetActive(true);
                        m_right.SetActive(false);
                    }
                    else
                    {
                        m_scene.ChangeBG(20);
                    }
                }
                break;
            case 3:
                if (m_openFlag == 1)
                {
                    if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG018_RIGHT_ITEM))
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG018_RIGHT_ITEM);
                        m_rightItem.SetActive(false);
                        m_scene.SetItemList(GameMainScene.ITEM_ID.ITEM_ID_AIR_PARTS1);
                        m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_AIR_PARTS1);
                        StartSaveData();
                    }
                    else
                    {
                        ses = false;
                        m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_TANA_CLOSE_NO);
                        m_openFlag = 0;
                        m_right.SetActive(false);
                    }
                }
                else
                {
                    // Mirrors tap 2 for the right object, keyed on scene 19's BG019_CLEAR.
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG019_CLEAR))
                    {
                        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG018_RIGHT_ITEM))
                        {
                            return;
                        }
                        ses = false;
                        m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_TANA_OPEN_NO);
                        m_openFlag = 1;
                        m_right.SetActive(true);
                        m_left.SetActive(false);
                    }
                    else
                    {
                        m_scene.ChangeBG(19);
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
