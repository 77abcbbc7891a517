/*
 * Runs a 4×4 board puzzle where clicks lift pieces off cells or place the piece selected in the
 * item list, and the board is checked after every change. Cell codes are 0 empty, 1 white horse, 2
 * white tower, 3 black tower and 4 a fixed cell that ignores clicks. Solving the white pair or the
 * black tower sets a clear flag, removes the used items and starts a one second wait in Update
 * that moves to background 41. StartDraw reapplies solved flags by putting those pieces back on
 * their target cells.
 */
using UnityEngine;

public class BG040 : QuizBG
{
    private const int WH = 4;
    public GameObject m_whiteHorse;
    public GameObject m_whiteTower;
    public GameObject m_blackTower;
    public Transform m_posParent;

    /// <summary>
    /// Cell anchors indexed [row, column], built once from the children of m_posParent in row-major
    /// order, so child k sits at row k / 4, column k % 4.
    /// </summary>
    private Transform[,] m_pos;
    /// <summary>
    /// Board contents using the cell codes; the values persist between StartDraw calls because they
    /// are only zeroed when the anchors are first built.
    /// </summary>
    private int[,] m_num = new int[WH, WH];

    /// <summary>
    /// Set when a clear is reached; Update then counts m_timer up to one second before changing
    /// background.
    /// </summary>
    private bool m_ok;
    private float m_timer;

    public override void StartDraw()
    {
        base.StartDraw();
        // Only the first draw builds the grid and empties the board, so pieces left on an unsolved
        // board are still where the player put them on return.
        if (null == m_pos)
        {
            m_pos = new Transform[WH, WH];
            int child = 0;
            for (int i = 0; i < WH; ++i)
            {
                for (int j = 0; j < WH; ++j)
                {
                    m_num[i, j] = 0;
                    m_pos[i, j] = m_posParent.GetChild(child);
                    child++;
                }
            }
            // Cell [3,2] (click number 14) is permanently blocked.
            m_num[3, 2] = 4;
            m_whiteHorse.SetActive(false);
            m_whiteTower.SetActive(false);
            m_blackTower.SetActive(false);
        }
        // Solved states are applied on every draw so the pieces appear on their target cells even
        // on a freshly built board.
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_WHITE_CLEAR))
        {
            m_whiteHorse.SetActive(true);
            m_whiteTower.SetActive(true);
            m_num[2,3] = 1;
            m_num[1,1] = 2;
            m_whiteHorse.transform.SetParent(m_pos[2,3], false);
            m_whiteTower.transform.SetParent(m_pos[1,1], false);
        }
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_BLACK_CLEAR))
        {
            m_blackTower.SetActive(true);
            m_num[2, 1] = 3;
            m_blackTower.transform.SetParent(m_pos[2,1], false);
        }
    }

    public void Update()
    {
        if (m_ok)
        {
            m_timer += Time.deltaTime;
            if (m_timer >= 1f)
            {
                m_scene.ChangeBG(41);
                m_ok = false;
            }
        }
    }

    /// <summary>
    /// Clears the first cell holding code no; placement always goes through here first, so each
    /// piece code sits on at most one cell and the piece leaves its old spot before being placed
    /// again.
    /// </summary>
    void ResetNumber(int no)
    {
        for (int i = 0; i < WH; ++i)
        {
            for (int j = 0; j < WH; ++j)
            {
                if (m_num[i, j] == no)
                {
                    m_num[i, j] = 0;
                    return;
                }
            }
        }
    }

    public void OnClick(int no)
    {
        // Once the black tower is solved the whole board ignores clicks.
        if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_BLACK_CLEAR))
        {
            return;
        }
        // Click number to cell, e.g. no = 11 gives row 2, column 3, the white horse target.
        int i = no / WH;
        int j = no % WH;
        bool bSE = false;
        // An occupied cell first has its piece lifted off; white pieces stay fixed after the white
        // clear. bSE records the lift so the click still counts when no piece item is selected.
        if (m_num[i, j] == 4)
        {
            return;
        }
        else if (m_num[i, j] == 1 || m_num[i, j] == 2)
        {
            if(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_WHITE_CLEAR))
            {
                return;
            }
            if(m_num[i, j] == 1)
            {
                m_whiteHorse.SetActive(false);
            }
            else
            {
                m_whiteTower.SetActive(false);
            }
            m_num[i,j] = 0;
            bSE = true;
        }
        else if (m_num[i, j] == 3)
        {
            m_blackTower.SetActive(false);
            m_num[i,j] = 0;
            bSE = true;
        }

        // A selected piece item moves here, replacing anything just lifted; with no piece
        // selected, a click that lifted nothing returns without a sound.
        GameMainScene.ITEM_ID item = m_scene.GetSelectItem();
        if (item == GameMainScene.ITEM_ID.ITEM_ID_WHITE_HORSE)
        {
            ResetNumber(1);
            m_num[i, j] = 1;
            m_whiteHorse.transform.SetParent(m_pos[i,j], false);
            m_whiteHorse.SetActive(true);
        }
        else if (item == GameMainScene.ITEM_ID.ITEM_ID_WHITE_TOWER)
        {
            ResetNumber(2);
            m_num[i, j] = 2;
            m_whiteTower.transform.SetParent(m_pos[i,j], false);
            m_whiteTower.SetActive(true);
        }
        else if (item == GameMainScene.ITEM_ID.ITEM_ID_BLACK_TOWER)
        {
            ResetNumber(3);
            m_num[i, j] = 3;
            m_blackTower.transform.SetParent(m_pos[i,j], false);
            m_blackTower.SetActive(true);
        }
        else
        {
            if (!bSE)
            {
                return;
            }
        }
        if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_WHITE_CLEAR))
        {
            // White target: horse on [2,3] (no 11) and tower on [1,1] (no 5).
            if (m_num[2, 3] == 1 && m_num[1, 1] == 2)
            {
                m_scene.UnsetItemList(GameMainScene.ITEM_ID.ITEM_ID_WHITE_HORSE);
                m_scene.UnsetItemList(GameMainScene.ITEM_ID.ITEM_ID_WHITE_TOWER);
                GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_WHITE_CLEAR);
                m_timer = 0f;
                // ClickNG(true) goes with the delayed switch; BG041 calls ClickNG(false) once its
                // drawer has opened.
                m_ok = true;
                m_scene.ClickNG(true);
            }
        }
        if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_BLACK_CLEAR))
        {
            // Black target: black tower on [2,1] (no 9).
            if (m_num[2, 1] == 3)
            {
                GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_BLACK_CLEAR);
                m_scene.UnsetItemList(GameMainScene.ITEM_ID.ITEM_ID_BLACK_TOWER);
                m_timer = 0f;
                m_ok = true;
                m_scene.ClickNG(true);
            }
        }

        m_scene.KetteiSePlay();
    }
}
