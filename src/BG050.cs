/*
 * Navigation view with three exits: click 0 to background 64, click 1 to background 51 with no
 * conditions, click 2 to background 57; a click that passes its checks plays the decision sound.
 */
using UnityEngine;

public class BG050 : QuizBG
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
                // With FLAG_ID_CLEAR set, the way to 64 closes once BG063's item is taken; before
                // that, once BG062's item is.
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG063_ITEM))
                    {
                        return;
                    }
                }
                else if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG062_ITEM))
                {
                    return;
                }
                m_scene.ChangeBG(64);
                break;
            case 1:
                m_scene.ChangeBG(51);
                break;
            case 2:
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG057_ITEM))
                    {
                        return;
                    }
                }
                else if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG025_CLEAR))
                {
                    // Before FLAG_ID_CLEAR, the way to 57 closes only when BG025 is cleared and
                    // BG055's item is taken; with BG025 uncleared it stays open.
                    if(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG055_ITEM))
                    {
                        return;
                    }
                }
                m_scene.ChangeBG(57);
                break;
        }
        m_scene.KetteiSePlay();
    }
}
