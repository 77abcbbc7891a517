/*
 * Shows a scene with an m_pot object that, after FLAG_ID_CLEAR, holds a card, plus a book shown
 * once BG021_SET_ITEM is set. Tap 0 leads to scene 21 until the scene-19 dials are solved. Tap 1
 * opens m_pot, then takes the card, then closes it.
 */
using UnityEngine;

public class BG022 : QuizBG
{
    public GameObject m_pot;
    public GameObject m_card;
    public GameObject m_book;

    /// <summary>
    /// 1 while m_pot is shown, 0 otherwise; it is reset on every StartDraw, so m_pot is closed on
    /// each visit.
    /// </summary>
    private int m_openFlag;

    public override void StartDraw()
    {
        base.StartDraw();

        m_openFlag = 0;
        m_pot.SetActive(false);
        m_book.SetActive(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG021_SET_ITEM));
        m_card.SetActive(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG022_ITEM));
    }

    public void OnClick(int no)
    {
        switch (no)
        {
            case 0:
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG019_CLEAR))
                {
                    return;
                }
                m_scene.ChangeBG(21);
                break;
            case 1:
                // Before FLAG_ID_CLEAR, tap 1 does nothing.
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
                {
                    if (m_openFlag == 1)
                    {
                        if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG022_ITEM))
                        {
                            GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG022_ITEM);
                            m_card.SetActive(false);
                            m_scene.AddCardNum();
                            m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_CARD);
                            StartSaveData();
                        }
                        else
                        {
                            m_openFlag = 0;
                            m_pot.SetActive(false);
                        }
                    }
                    else
                    {
                        // A closed m_pot whose card is taken ignores taps with no sound.
                        if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG022_ITEM))
                        {
                            m_openFlag = 1;
                            m_pot.SetActive(true);
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else
                {
                    return;
                }
                break;
        }
        // Reached by every path that does not return early, including opening and closing m_pot.
        m_scene.KetteiSePlay();
    }
}
