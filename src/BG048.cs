/*
 * Runs water once BG049's item is set, and uses running water to swap one dish item for another.
 * Click 0 toggles the water with a looping sound or, with the water on and DISH1 selected, starts
 * an animation; Update fires its trigger, waits for the animation to finish, then swaps DISH1 for
 * DISH2, sets FLAG_ID_BG048_SET_ITEM, calls m_bg027.NumberReset() and ClickNG(false), and saves.
 * Click 1 leads to background 49 until its item is set.
 */
using UnityEngine;

public class BG048 : QuizBG
{
    public BG027 m_bg027;
    public GameObject m_water;
    public GameObject m_dish;

    private int m_phase;
    /// <summary>
    /// Water on or off; StartDraw resets it to off, so returning here shows the water stopped.
    /// </summary>
    private bool m_waterFlag;

    public override void StartDraw()
    {
        base.StartDraw();
        m_phase = 0;
        m_waterFlag = false;
        m_water.SetActive(false);
    }

    public void Update()
    {
        switch(m_phase)
        {
            case 1:
                // The trigger is set once, then phase 2 checks the current state every frame.
                GetComponent<Animator>().SetTrigger("Start");
                m_phase++;
                break;
            case 2:
                AnimatorStateInfo info = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
                // A normalizedTime of 1 means the current state has played through once.
                if (info.normalizedTime >= 1f)
                {
                    m_scene.UnsetItemList(GameMainScene.ITEM_ID.ITEM_ID_DISH1);
                    GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG048_SET_ITEM);
                    m_dish.SetActive(false);
                    m_bg027.NumberReset();
                    m_scene.SetItemList(GameMainScene.ITEM_ID.ITEM_ID_DISH2);
                    m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_DISH2);
                    m_phase = 0;
                    m_scene.ClickNG(false);
                    StartSaveData();
                }
                break;
        }
    }

    public void OnClick(int no)
    {
        switch (no)
        {
            case 0:
                if (m_waterFlag && m_scene.GetSelectItem() == GameMainScene.ITEM_ID.ITEM_ID_DISH1)
                { 
                    m_scene.KetteiSePlay();
                    m_phase = 1;
                    m_scene.ClickNG(true);
                }
                else
                {
                    m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_JAGUCHI_NO);
                    // Without BG049's item the water doesn't run and info text 102 is shown
                    // instead.
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG049_SET_ITEM))
                    {
                        m_waterFlag = !m_waterFlag;
                        m_water.SetActive(m_waterFlag);
                        if (m_waterFlag)
                        {
                            m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_WATER_NO, true);
                        }
                        else
                        {
                            m_scene.SeAllLoopStop();
                        }
                    }
                    else
                    {
                        m_scene.SetInfoText(102);
                    }
                }
                break;
            case 1:
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG049_SET_ITEM))
                {
                    return;
                }
                m_scene.ChangeBG(49);
                m_scene.KetteiSePlay();
                break;
        }
    }
}
