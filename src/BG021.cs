/*
 * Accepts the BOOK item on tap and plays its placement animation. OnClick blocks clicks and queues
 * phase 1. Update starts the animation and removes BOOK from the item list; once the animation
 * ends it releases clicks, resets the BG019 dials, sets BG021_SET_ITEM and saves.
 */
using UnityEngine;

public class BG021 : QuizBG
{
    public GameObject m_book;
    public BG019 m_bg019;

    private int m_phase;

    public override void StartDraw()
    {
        base.StartDraw();

        m_phase = 0;
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG021_SET_ITEM))
        {
            SetDrawObject(m_book);
        }
    }

    public void Update()
    {
        switch (m_phase)
        {
            case 1:
                GetComponent<Animator>().SetTrigger("Start");
                m_scene.UnsetItemList(GameMainScene.ITEM_ID.ITEM_ID_BOOK);
                m_phase++;
                break;
            case 2:
                AnimatorStateInfo info = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
                if (1.0f <= info.normalizedTime)
                {
                    m_scene.ClickNG(false);
                    // Zeroing the dials here means scene 19's answer, which counts only once
                    // BG021_SET_ITEM is set, starts from all zeros.
                    m_bg019.NumberReset();
                    GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG021_SET_ITEM);
                    StartSaveData();
                    m_phase = 0;
                }
                break;
        }
    }
    
    public void OnClick()
    {
        if (m_scene.GetSelectItem() == GameMainScene.ITEM_ID.ITEM_ID_BOOK)
        {
            m_scene.KetteiSePlay();
            m_phase = 1;
            m_scene.ClickNG(true);
        }
    }
}
