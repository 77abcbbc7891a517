/*
 * Handles one room view with a shelf door and three hotspots that lead to other views. The door
 * state lives in m_doorOpen, which StartDraw does not reset, so it carries over between visits
 * while this object exists. Each hotspot closes once its flag shows there is nothing left at its
 * target.
 */
using UnityEngine;

public class BG029 : QuizBG
{
    public GameObject m_door;
    private bool m_doorOpen;

    public override void StartDraw()
    {
        base.StartDraw();
        m_door.SetActive(m_doorOpen);
    }

    public void OnClick(int no)
    {
        // ses is cleared for the door so that the door's own open or close sound plays instead of
        // the confirm sound.
        bool ses = true;

        switch (no)
        {
            case 0:
                m_doorOpen = !m_doorOpen;
                m_door.SetActive(m_doorOpen);
                ses = false;

                if (m_doorOpen == true)
                {
                    m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_TANA_OPEN_NO);
                }
                else
                {
                    m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_TANA_CLOSE_NO);
                }
                break;
            case 1: //棚の反対
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG028_ITEM) == true)
                {
                    return;
                }
                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_028);
                break;
            case 2: //TV横
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG026_ITEM) == true)
                {
                    return;
                }
                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_026);
                break;
            case 3: //電気スタンド
                // The lamp spot closes once BG025_CLEAR is set.
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG025_CLEAR) == true)
                {
                    return;
                }
                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_024);
                break;
        }

        if (ses == true)
        {
            m_scene.KetteiSePlay();
        }

    }

}
