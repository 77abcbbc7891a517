/*
 * Two doors, upper and lower, share one open state, so opening either hides the other. The upper
 * door toggles with its own open and close sounds until BG030 is cleared; the lower door works
 * only after FLAG_ID_CLEAR and holds a card. Opening the lower door, taking the card and closing
 * it take three clicks, and once the card is gone the lower door no longer opens.
 */
using UnityEngine;

public class BG047 : QuizBG
{
    public GameObject m_up;
    public GameObject m_down;
    public GameObject m_downItem;

    private int m_open; // 0:閉 1:上 2:下

    public override void StartDraw()
    {
        base.StartDraw();
        m_open = 0;
        m_up.SetActive(false);
        m_down.SetActive(false);
        m_downItem.SetActive(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG047_ITEM));
    }

    public void OnClick(int no)
    {
        switch(no)
        {
            case 0:
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG030_CLEAR))
                {
                    // Once BG030 is cleared, clicks on the upper door are ignored entirely.
                    return;
                }
                if (m_open == 1)
                {
                    m_open = 0;
                    m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_REIZOUKO_CLOSE_NO);
                    m_up.SetActive(false);
                }
                else
                {
                    m_open = 1;
                    m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_REIZOUKO_OPEN_NO);
                    // The lower door is hidden so only one door shows, matching the single m_open
                    // value.
                    m_down.SetActive(false);
                    m_up.SetActive(true);
                }
                break;
            case 1:
                if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
                {
                    return;
                }             
                // Lower door open: the first click takes the card with the decision sound, a
                // raised card count and a save; a later click closes it.
                if (m_open == 2 )
                {
                    if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG047_ITEM))
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG047_ITEM);
                        m_downItem.SetActive(false);
                        m_scene.AddCardNum();
                        m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_CARD);
                        StartSaveData();
                        m_scene.KetteiSePlay();
                    }
                    else
                    {
                        m_open = 0;
                        m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_REIZOUKO_CLOSE_NO);
                        m_down.SetActive(false);
                    }
                }
                else
                {
                    // Only a lower door that still holds the card can be opened.
                    if(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG047_ITEM))
                    {
                        m_open = 2;
                        m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_REIZOUKO_OPEN_NO);
                        m_up.SetActive(false);
                        m_down.SetActive(true);
                    }
                    else
                    {
                        return;
                    }
                }
                break;
        }
    }
}
