/*
 * A storage spot that responds only after FLAG_ID_CLEAR is set. The first click opens it while the
 * card is still inside, the next takes the card, raises the card count and saves, and a further
 * click closes it; once the card is gone the spot cannot be opened again.
 */
using UnityEngine;

public class BG045 : QuizBG
{
    public GameObject m_block;
    public GameObject m_Item;

    /// <summary>
    /// 0 closed, 1 open with m_block shown; StartDraw resets it, so the spot starts closed on each
    /// visit.
    /// </summary>
    private int m_open;

    public override void StartDraw()
    {
        base.StartDraw();
        m_open = 0;
        m_block.SetActive(false);
        m_Item.SetActive(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG045_ITEM));
    }

    public void OnClick()
    {
        if(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
        {
            return;
        }
        if(m_open == 1)
        {
            if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG045_ITEM))
            {
                GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG045_ITEM);
                m_Item.SetActive(false);
                m_scene.AddCardNum();
                m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_CARD);
                StartSaveData();
                m_scene.KetteiSePlay();
            }
            else
            {
                m_open = 0;
                // Closing plays the open sound as well.
                m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_TANA_OPEN_NO);
                m_block.SetActive(false);
            }
        }
        else
        {
            if(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG045_ITEM))
            {
                m_open = 1;
                m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_TANA_OPEN_NO);
                m_block.SetActive(true);
            }
            else
            {
                return;
            }
        }
    }
}
