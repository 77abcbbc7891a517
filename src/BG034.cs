/*
 * Shows a card that can be taken only after FLAG_ID_CLEAR. Taking it sets BG034_ITEM, adds to the
 * card count, opens the detail window and saves. The confirm sound plays only when a card is
 * taken.
 */
using UnityEngine;
using DG.Tweening;

public class BG034 : QuizBG
{
    public GameObject m_card;

    public override void StartDraw()
    {
        base.StartDraw();
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) == false ||
            GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG034_ITEM) == true)
        {
            m_card.SetActive(false);
        }
        else
        {
            m_card.SetActive(true);
        }

    }

    public void OnClick()
    {

        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG034_ITEM) == false)
        {
            m_scene.KetteiSePlay();
            GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG034_ITEM);
            m_scene.AddCardNum();
            m_card.SetActive(false);

            m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_CARD);

            StartSaveData();
        }

    }

}
