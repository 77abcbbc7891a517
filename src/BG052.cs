/*
 * A lock that takes ITEM_ID_KEY4, the key from the left drawer in BG041. With the key selected, a
 * click starts phase 1, which plays the key sound, fires the animation and removes the key; phase
 * 2 waits for the animation to finish, sets FLAG_ID_BG052_SET_ITEM and returns to background 51,
 * whose StartDraw then opens the door.
 */
using UnityEngine;

public class BG052 : QuizBG
{
    private int m_phase;

    public override void StartDraw()
    {
        base.StartDraw();
        m_phase = 0;
    }

    public void Update()
    {
        switch (m_phase )
        {
            case 1:
                m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_KEY_NO);
                // 扉開閉ON
                GetComponent<Animator>().SetTrigger("Start");
                m_scene.UnsetItemList(GameMainScene.ITEM_ID.ITEM_ID_KEY4);
                m_phase++;
                break;
            case 2:
                AnimatorStateInfo info = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
                if (info.normalizedTime >= 1f)
                {
                    GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG052_SET_ITEM);
                    m_phase = 0;
                    m_scene.ChangeBG(51);
                }
                break;
        }
    }

    public void OnClick()
    {
        if(m_scene.GetSelectItem() == GameMainScene.ITEM_ID.ITEM_ID_KEY4)
        {
            m_phase = 1;
            m_scene.ClickNG(true);
        }
        else
        {
            // Any other item, or none, shows info text 100 with the refusal sound.
            m_scene.SetInfoText(100);
            m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_DOOR_NG_NO);
        }
    }
}
