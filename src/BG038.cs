/*
 * Cycles TV images while the remote is the selected item: each click hides the current image and
 * shows the next, and after the last one it returns to showing none. Before FLAG_ID_CLEAR, the
 * last image is left out of the cycle. Example with 3 images before clear: successive clicks show
 * image 0, then image 1, then none.
 */
using UnityEngine;
using DG.Tweening;

public class BG038 : QuizBG
{
    public GameObject[] m_image = null;
    int m_no;

    public override void StartDraw()
    {
        base.StartDraw();

        for (int i = 0; i < m_image.Length; i++)
        {
            m_image[i].SetActive(false);
        }

        m_no = 0;
    }

    public void OnClick()
    {
        if (m_scene.GetSelectItem() == GameMainScene.ITEM_ID.ITEM_ID_REMOCON)
        {
            if (m_no > 0)
            {
                m_image[m_no - 1].SetActive(false);
            }

            m_no++;

            int max = m_image.Length;

            if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) == false)
            {
                max--;
            }

            //リモコンを選択している && クリック 画像切り替え
            if (m_no > max)
            {
                m_no = 0;
            }
            else
            {
                m_image[m_no - 1].SetActive(true);
            }


            m_scene.SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_TV_NO);

        }
    }

}
