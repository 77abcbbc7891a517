/*
 * Navigation view: click 0 leads to background 48 until the item there has been set, and click 1
 * to background 47; a click that passes its checks plays the decision sound.
 */
using UnityEngine;

public class BG043 : QuizBG
{
    public override void StartDraw()
    {
        base.StartDraw();
    }

    public void OnClick(int no)
    {
        switch (no)
        {
            case 0:
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG048_SET_ITEM))
                {
                    return;
                }
                m_scene.ChangeBG(48);
                break;
            case 1:
                // With FLAG_ID_CLEAR set, the way to 47 closes once its item is taken; before
                // that, once BG030 is cleared.
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG047_ITEM))
                    {
                        return;
                    }
                }
                else if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG030_CLEAR))
                {
                    return;
                }
                m_scene.ChangeBG(47);
                break;
        }
        m_scene.KetteiSePlay();
    }
}
