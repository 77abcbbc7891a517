/*
 * Manages the space under the bed, which has a left and a right compartment each holding an item,
 * plus a light shown when BG060_SWITCH_ON is set. m_openFlag records which side is open: 0 for
 * none, 1 for right, 2 for left, and opening one side hides the other. The right side opens by
 * itself half a second into the first visit after the BG030 lock is solved. Before that solve,
 * clicking the closed right side leads to the BG_GAME_030 lock view. The left side reacts only
 * after FLAG_ID_CLEAR.
 */
using UnityEngine;
using DG.Tweening;

public class BG031 : QuizBG
{

    public GameObject m_light;
    public GameObject m_left;
    public GameObject m_right;
    public GameObject m_leftItem;
    public GameObject m_rightItem;

    int m_phase;
    float m_timer;

    int m_openFlag;


    public override void StartDraw()
    {
        base.StartDraw();

        m_phase = 0;
        m_openFlag = 0;
        m_timer = 0;
        m_light.SetActive(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG060_SWITCH_ON) == true);
        m_left.SetActive(false);
        m_right.SetActive(false);

        // The remote on the right can be taken twice: once before clear, tracked by
        // BG031_RIGHT_ITEM, and once after clear, tracked by BG031_RIGHT_ITEM2. Example: after
        // clear, with RIGHT_ITEM set and RIGHT_ITEM2 unset, the remote shows again.
        m_rightItem.SetActive(
            GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_RIGHT_ITEM) == false ||
            (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) == true && GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_RIGHT_ITEM2) == false)
            );
        m_leftItem.SetActive(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_LEFT_ITEM) == false);

        // BG030_OPEN records that the automatic opening has played, so it happens on one visit
        // only.
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG030_CLEAR) == true && GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG030_OPEN) == false)
        {
            m_phase = 1;
        }
    }

    public void Update()
    {
        switch (m_phase)
        {
            case 1:
                m_timer += Time.deltaTime;
                if (m_timer >= 0.5f)
                {
                    // m_phase is 1 at this point, so this marks the right side as open.
                    m_openFlag = m_phase;
                    m_phase = 0;
                    GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG030_OPEN);
                    m_right.SetActive(true);

                    StartSaveData();
                    // ClickNG(false) pairs with the ClickNG(true) made when the BG030 lock was
                    // solved.
                    m_scene.ClickNG(false);
                }
                break;
        }
    }

    public void OnClick(int no)
    {
        switch (no)
        {
            case 0:

                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) == false)
                {
                    return;
                }

                // On the left side, the first click opens it, the next takes the card and counts
                // it with AddCardNum, and a click after that closes it.
                if (m_openFlag == 2)
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_LEFT_ITEM) == false)
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_LEFT_ITEM);
                        m_leftItem.SetActive(false);
                        m_scene.AddCardNum();
                        m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_CARD);

                        StartSaveData();
                    }
                    else
                    {
                        m_openFlag = 0;
                        m_left.SetActive(false);
                    }
                }
                else
                {
                    // Once the left card is taken, the closed left side ignores clicks and plays
                    // no sound.
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_LEFT_ITEM) == true)
                    {
                        return;
                    }
                    m_openFlag = 2;
                    m_left.SetActive(true);
                    m_right.SetActive(false);
                }
                break;
            case 1:
                if (m_openFlag == 1)
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_RIGHT_ITEM) == false || 
                        (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) == true && GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_RIGHT_ITEM2) == false)
                        )
                    {
                        // Which flag is set depends on the playthrough, so the pre-clear take and
                        // the post-clear take are tracked separately.
                        if(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) == true)
                        {
                            GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_RIGHT_ITEM2);
                        }
                        else
                        {
                            GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_RIGHT_ITEM);
                        }

                        m_rightItem.SetActive(false);
                        m_scene.SetItemList(GameMainScene.ITEM_ID.ITEM_ID_REMOCON);
                        m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_REMOCON);

                        StartSaveData();
                    }
                    else
                    {
                        m_openFlag = 0;
                        m_right.SetActive(false);
                    }
                }
                else
                {
                    // On the closed right side, a click before the solve leads to the lock view.
                    // After the solve, the side opens only while a remote is still available;
                    // otherwise the click returns silently.
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG030_CLEAR) == true)
                    {
                        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_RIGHT_ITEM) == false || 
                            (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) == true && GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_RIGHT_ITEM2) == false)
                            )
                        {
                            m_openFlag = 1;
                            m_right.SetActive(true);
                            m_left.SetActive(false);

                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_030);
                    }
                }
                break;
        }

        m_scene.KetteiSePlay();
    }

}
