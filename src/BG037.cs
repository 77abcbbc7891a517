/*
 * Routes two hotspots of a room view and shows a light when BG060_SWITCH_ON is set. The bookshelf
 * spot leads to BG_GAME_034; it closes after clear once that view's card is taken, or before clear
 * once BG069_CLEAR is set. The clock spot leads to BG_GAME_036 until that view's white horse item
 * is taken.
 */
using DG.Tweening;
using UnityEngine;

public class BG037 : QuizBG
{
    public GameObject m_light;
    public override void StartDraw()
    {
        base.StartDraw();
        m_light.SetActive(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG060_SWITCH_ON));
    }

    public void OnClick(int no)
    {
        switch (no)
        {
            case 0://本棚

                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) == true)
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG034_ITEM) == true)
                    {
                        return;
                    }
                }
                else
                {//透明
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG069_CLEAR) == true)
                    {
                        return;
                    }
                }
                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_034);

                break;
            case 1://時計
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG036_ITEM) == true)
                {
                    return;
                }
                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_036);
                break;
        }

        m_scene.KetteiSePlay();
    }


}
