/*
 * Accepts ITEM_ID_SPANA on click, plays its sound and animation, then removes the item, sets
 * FLAG_ID_BG049_SET_ITEM and saves. That flag lets the water in BG048 run and closes BG048's way
 * back here. Clicks with any other item do nothing, not even a sound.
 */
using UnityEngine;

public class BG049 : QuizBG
{
    private int m_phase;

    public override void StartDraw()
    {
        base.StartDraw();
        m_phase = 0;
    }

    public void Update()
    {
        switch(m_phase)
        {
            case 1:
                m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_SPANA_NO);
                GetComponent<Animator>().SetTrigger("Start");
                m_phase++;
                break;
            case 2:
                AnimatorStateInfo info = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
                if (info.normalizedTime >= 1f)
                {
                    m_scene.UnsetItemList(GameMainScene.ITEM_ID.ITEM_ID_SPANA);
                    GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG049_SET_ITEM);
                    m_phase = 0;
                    m_scene.ClickNG(false);
                    StartSaveData();
                }
                break;
        }
    }

    public void OnClick()
    {
        if(m_scene.GetSelectItem() == GameMainScene.ITEM_ID.ITEM_ID_SPANA )
        {
            m_scene.KetteiSePlay();
            m_phase = 1;
            // Paired with ClickNG(false) in phase 2 once the animation ends.
            m_scene.ClickNG(true);
        }
    }
}
