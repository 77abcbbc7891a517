/*
 * Navigation view: click 0 goes to background 44 until its right item is taken, click 1 goes to
 * background 45.
 */
using UnityEngine;

public class BG046 : QuizBG
{
    public override void StartDraw()
    {
        base.StartDraw();
    }

    public void OnClick(int no)
    {
        switch(no)
        {
            case 0:
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG044_RIGHT_ITEM))
                {
                    return;
                }
                m_scene.ChangeBG(44);
                break;
            case 1:
                // With FLAG_ID_CLEAR set, the way to 45 closes once its card is taken; before
                // that, once BG054 is cleared.
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG045_ITEM))
                    {
                        return;
                    }
                }
                else if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG054_CLEAR))
                {
                    return;
                }
                m_scene.ChangeBG(45);
                break;
        }
        m_scene.KetteiSePlay();
    }
}
