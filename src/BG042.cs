/*
 * Navigation view with two exits: click 0 goes to background 39 and click 1 to background 41, each
 * closed once a flag is set; a click that passes its checks plays the decision sound.
 */
using UnityEngine;

public class BG042 : QuizBG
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
                // With FLAG_ID_CLEAR set, the way to 39 closes once BG039's item is taken; before
                // that, once BG035 is cleared.
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG039_ITEM))
                    {
                        return;
                    }
                }
                else if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG035_CLEAR))
                {
                    return;
                }
                m_scene.ChangeBG(39);
                break;
            case 1:
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG041_LEFT_ITEM))
                {
                    return;
                }
                m_scene.ChangeBG(41);
                break;
        }
        m_scene.KetteiSePlay();
    }
}
