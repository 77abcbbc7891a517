/*
 * Routes four hotspots of a room view to other views, each with a guard that depends on the
 * playthrough. Before FLAG_ID_CLEAR, each spot closes on one progress flag; after clear, it closes
 * on the flag of the item found at its target. A spot closed in the first playthrough can
 * therefore reopen in the second. A closed spot returns before the confirm sound.
 */
using DG.Tweening;
using UnityEngine;

public class BG033 : QuizBG
{
    public override void StartDraw()
    {
        base.StartDraw();
    }

    public void OnClick(int no)
    {
        switch (no)
        {
            case 0://女性

                // The first hotspot leads to BG_GAME_037; after clear it closes once BG034_ITEM is
                // set, and before clear once BG068_CLEAR is set.
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) == true)
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG034_ITEM) == true)
                    {
                        return;
                    }
                }
                else
                {
                    //フルーツ
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG068_CLEAR) == true)
                    {
                        return;
                    }
                }
                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_037);
                break;
            case 1://乗馬

                // After clear, the second hotspot closes on BG039_ITEM, the card taken in the
                // BG039 view; before clear, it closes on BG041_LEFT_ITEM.
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) == true)
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG039_ITEM) == true)
                    {
                        return;
                    }
                }
                else
                {
                    //負け犬
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG041_LEFT_ITEM) == true)
                    {
                        return;
                    }
                }
                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_042);
                break;
            case 2: //VHS R
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) == true)
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG057_ITEM) == true)
                    {
                        return;
                    }
                }
                else
                {
                    //聖夜
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG067_CLEAR) == true)
                    {
                        return;
                    }
                }

                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_038);
                break;
            case 3: //VHS B
                // Before clear, the fourth hotspot closes once BG048_SET_ITEM is set, the same
                // flag that gates the BG027 lock.
                if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) == true)
                {
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG047_ITEM) == true)
                    {
                        return;
                    }
                }
                else
                {
                    //丸い顔面
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG048_SET_ITEM) == true)
                    {
                        return;
                    }
                }

                m_scene.ChangeBG((int)ENUM_BG_GAME.BG_GAME_043);
                break;
        }

        m_scene.KetteiSePlay();

    }


}
