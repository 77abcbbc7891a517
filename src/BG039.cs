/*
 * Shows a card that exists only after FLAG_ID_CLEAR. The first click after clear takes it, adds to
 * the card count, opens the detail window, saves and plays the confirm sound. Before clear, or
 * once BG039_ITEM is set, clicks do nothing.
 */
using UnityEngine;
using DG.Tweening;

public class BG039 : QuizBG
{
    public GameObject m_Item;

    public override void StartDraw()
    {
        base.StartDraw();
        m_Item.SetActive(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) == true && GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG039_ITEM) == false);
    }

    public void OnClick()
    {
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) == false)
        {
            return;
        }

        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG039_ITEM) == false)
        {
            GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG039_ITEM);
            m_Item.SetActive(false);
            m_scene.AddCardNum();
            m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_CARD);

            StartSaveData();

        }
        else
        {
            return;
        }

        m_scene.KetteiSePlay();

    }

}
