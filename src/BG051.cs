/*
 * A door that opens by animation once the key has been used on background 52. Once open, clicking
 * it runs a closing animation and then starts script 5. StartDraw picks the state from flags,
 * Update runs phases 1–2 for opening and 11–12 for closing, and DoorClick sends the player to
 * background 52 while the door is shut.
 */
using UnityEngine;

public class BG051 : QuizBG
{
    public GameObject m_door;

    private int m_phase;

    public override void StartDraw()
    {
        base.StartDraw();
        m_phase = 0;
        // Already opened: SetDrawObject(m_door) is called and no animation runs.
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG052_OPEN))
        {
            SetDrawObject(m_door);
        }
        else if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG052_SET_ITEM))
        {
            // Key set in BG052 but the door not yet opened: the opening starts on arrival. BG052
            // calls ClickNG(true) before switching here, and phase 2 releases it with
            // ClickNG(false).
            m_phase = 1;
        }
    }

    public void Update()
    {
        switch (m_phase)
        {
            case 1:
                m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_DOOR_OPEN_NO);
                // 扉開閉ON
                GetComponent<Animator>().SetInteger("Start", 1);
                m_phase++;
                break;
            case 2:
                AnimatorStateInfo info1 = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
                if (info1.normalizedTime >= 1f)
                {
                    GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG052_OPEN);
                    m_phase = 0;
                    m_scene.ClickNG(false);
                    StartSaveData();
                }
                break;
            case 11:
                m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_DOOR_OPEN_NO);
                // 扉開閉OFF
                GetComponent<Animator>().SetInteger("Start", 2);
                m_phase++;
                break;
            case 12:
                AnimatorStateInfo info2 = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
                if (info2.normalizedTime >= 1f)
                {
                    // The closing path ends here without a ClickNG(false) call.
                    m_scene.StartScript(5);
                    m_phase = 0;
                }
                break;
        }
    }

    public void DoorClick()
    {
        m_scene.KetteiSePlay();
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG052_OPEN))
        {
            m_scene.ClickNG(true);
            m_phase = 11;
        }
        else
        {
            m_scene.ChangeBG(52);
        }
    }
}
