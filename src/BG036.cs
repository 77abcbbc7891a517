/*
 * Shows a cover that opens to give the white horse item once the BG035 letter lock has been
 * solved. On the first visit after BG035_CLEAR, StartDraw sets m_phase to 1. Update then opens the
 * cover after half a second, calls ClickNG(false) to pair with the ClickNG(true) made at the
 * solve, sets BG035_OPEN and saves, so the opening plays once. m_openFlag is 1 while the cover is
 * open and 0 while it is closed.
 */
using UnityEngine;
using DG.Tweening;

public class BG036 : QuizBG
{
    public GameObject m_cover;

    public GameObject m_Item;

    int m_phase;
    float m_timer;

    int m_openFlag;

    public override void StartDraw()
    {
        base.StartDraw();
        m_phase = 0;
        m_openFlag = 0;
        m_timer = 0;
        m_cover.SetActive(false);

        m_Item.SetActive(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG036_ITEM) == false);

        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG035_CLEAR) == true && GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG035_OPEN) == false)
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
                    m_openFlag = 1;
                    m_phase = 0;
                    m_cover.SetActive(true);
                    m_scene.ClickNG(false);
                    GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG035_OPEN);

                    StartSaveData();
                }
                break;
        }
    }

    public void OnClick()
    {
        // Clicking the open cover takes the item if it is still there; once the item is taken, the
        // next click closes the cover.
        if (m_openFlag == 1)
        {
            if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG036_ITEM) == false)
            {
                m_scene.SetItemList(GameMainScene.ITEM_ID.ITEM_ID_WHITE_HORSE);
                GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG036_ITEM);
                m_Item.SetActive(false);
                m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_WHITE_HORSE);

                StartSaveData();

            }
            else
            {
                m_openFlag = 0;
                m_cover.SetActive(false);
            }
        }
        else
        {
            // With the cover closed, an unsolved lock leads to the BG_GAME_035 view, and a solved
            // lock with the item already taken returns silently.
            if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG035_CLEAR) == true)
            {
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG036_ITEM) == true)
                {
                    return;
                }
                m_openFlag = 1;
                m_cover.SetActive(true);
            }
            else
            {
                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_035);
            }
        }

        m_scene.KetteiSePlay();

    }

}
