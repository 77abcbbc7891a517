/*
 * Accepts the selected TOTTE item on tap and plays a placement animation, then records the
 * placement and changes to scene 17. OnClick blocks clicks and queues phase 1; Update starts the
 * animation and removes the item, then phase 2 waits for it to finish.
 */
using UnityEngine;

public class BG015 : QuizBG
{
    private int m_phase;

    public override void StartDraw()
    {
        base.StartDraw();

        m_phase = 0;
    }

    public void Update()
    {
        switch (m_phase)
        {
            case 1:
                m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_SWITCH_NO);
                GetComponent<Animator>().SetTrigger("Start");
                m_scene.UnsetItemList(GameMainScene.ITEM_ID.ITEM_ID_TOTTE);
                m_phase++;
                break;
            case 2:
                AnimatorStateInfo info = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
                // normalizedTime reaches 1 when one play of layer 0's current state has finished.
                if (1.0f <= info.normalizedTime)
                {
                    GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG015_SET_ITEM);
                    m_phase = 0;
                    m_scene.ChangeBG(17);
                }
                break;
        }
    }
    
    public void OnClick()
    {
        if (m_scene.GetSelectItem() == GameMainScene.ITEM_ID.ITEM_ID_TOTTE)
        {
            m_scene.KetteiSePlay();
            m_phase = 1;
            m_scene.ClickNG(true);
        }
    }
}
