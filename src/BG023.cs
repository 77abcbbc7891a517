/*
 * Routes clicks on four hotspots of one room view to other views, using saved progress flags to
 * decide whether each spot still leads anywhere. Several spots check different flags depending on
 * whether FLAG_ID_CLEAR is set, so the same spot can be open in one playthrough and closed in the
 * other. A click that changes view ends with the confirm sound, and so does a no value that
 * matches no case. A spot with nothing left returns early and stays silent.
 */
using UnityEngine;
using UnityEngine.UI;

public class BG023 : QuizBG
{

    public override void StartDraw()
    {
        base.StartDraw();
    }

    public void OnClick(int no)
    {
        switch (no)
        {
            case 0://トイレ
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG028_ITEM) == true)
                {
                    return;
                }
                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_032);
                break;
            case 1:  //ドア002
                // After clear, the door closes only once all five listed item flags are set;
                // before clear, BG040_BLACK_CLEAR alone closes it.
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) == true)
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG063_ITEM) &&
                        GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG011_ITEM) &&
                        GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG014_UP_ITEM2) &&
                        GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_UP_ITEM) &&
                        GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG022_ITEM))
                    {
                        return;
                    }
                }
                else
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_BLACK_CLEAR) == true)
                    {//ブラック
                        return;
                    }
                }
                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_010);
                break;
            case 2: //ベットの下
                // Same pattern for the bed: after clear, both BG031 item flags must be set to
                // close it; before clear, both BG068_CLEAR and the first right-item flag must be
                // set.
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) == true)
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_LEFT_ITEM) &&
                        GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_RIGHT_ITEM2))
                    {
                        return;
                    }
                }
                else
                {
                    if ( GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG068_CLEAR) == true &&
                        GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_RIGHT_ITEM))
                    {
                        return;
                    }
                }

                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_031);
                break;
            case 3:
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG028_ITEM) == true)
                {
                    return;
                }
                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_029);
                break;
        }
        m_scene.KetteiSePlay();

    }

}
