/*
 * Runs the main game screen as a per-frame phase machine driven from Update. At start it loads the
 * saved memo image and creates one of two addressable answer prefabs, chosen by the clear flag. It
 * then rebuilds the item list and card count from GlobalData flags. After that it either plays an
 * opening script or fades in to the idle wait phase. StartScript and ChangeBG can move the machine
 * into script playback at any time, and each finished script sets its flag and requests a save.
 * Save requests are only flags; Update carries them out when no AliFile operation is running.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AddressableAssets;

public class GameMainScene : ParentScene
{
    /// <summary>
    /// Sub-steps are reached with m_phase++, so INIT+1, INIT+2, SCRIPT+1 and SCRIPT+2 are real
    /// states handled in the switch. The gaps between the named values leave room for them.
    /// </summary>
    enum GAME_PARENT_SCENE_PHASE : int
    {
        GAME_PARENT_SCENE_INIT_PHASE        = 0,
        GAME_PARENT_SCENE_BI_WAIT_PHASE     = 10,  // Black IN Wait
        GAME_PARENT_SCENE_WAIT_PHASE        = 100,
        GAME_PARENT_SCENE_END_ANIM_WAIT_PHASE = 200,
        GAME_PARENT_SCENE_ALL_END_ANIM_WAIT_PHASE = 250,

        /// <summary>
        /// Once the title transition is requested this becomes 301, which no case handles, so
        /// Update stops advancing the machine.
        /// </summary>
        GAME_PARENT_SCENE_END_BO_WAIT_PHASE = 300, // Black OUT Wait

        GAME_PARENT_SCENE_RETRY_BO_WAIT_PHASE = 400,
        GAME_PARENT_SCENE_NEXT_BO_WAIT_PHASE = 500,

        GAME_PARENT_SCENE_SCRIPT_WAIT_PHASE = 600,
    };

    // Item ID
    public enum ITEM_ID : int
    {
        ITEM_ID_KEY1 = 1,
        ITEM_ID_KEY2,
        ITEM_ID_KEY3,
        ITEM_ID_KEY4,
        ITEM_ID_AIR_PARTS1,
        ITEM_ID_AIR_PARTS2,
        ITEM_ID_AIR,
        ITEM_ID_BOOK,
        ITEM_ID_WHITE_HORSE,
        ITEM_ID_WHITE_TOWER,
        ITEM_ID_BLACK_TOWER,
        ITEM_ID_REMOCON,
        ITEM_ID_KEYBOARD,
        ITEM_ID_TOTTE,
        ITEM_ID_SPANA,
        ITEM_ID_DISH1,
        ITEM_ID_DISH2,
        ITEM_ID_MAP,
        ITEM_ID_CARD,
    };

    GAME_PARENT_SCENE_PHASE m_phase;
    private ResourceRequest m_request;
    private GameObject m_quizObject;
    /// <summary>
    /// Set by StartGameSave and cleared in Update after the save starts, so several requests within
    /// one frame collapse into a single save.
    /// </summary>
    private bool m_saveGameData;
    /// <summary>
    /// Works like m_saveGameData, but for the memo image written to memo0.bin.
    /// </summary>
    private bool m_saveMemoData;
    [SerializeField] private DetailWindow m_detailWindow;
    [SerializeField] private ItemList m_itemList;
    [SerializeField] private Menu m_menu;
    [SerializeField] private GameObject m_leftButton;
    [SerializeField] private GameObject m_rightButton;
    [SerializeField] private GameObject m_backButton;
    [SerializeField] private Text[] m_changeText;
    public AliScript m_script;
    public AllatroChara m_mainChara;
    public AllatroChara m_chara2;
    public GameObject[] m_scriptBg;
    public GameObject m_scriptClearBg;

    public Memo m_memo;
    public QuizData m_quiz;
    public GameObject m_clickNgObject;
    public Text m_infoText;
    public GameObject m_card;
    public Text m_cardNumText;
    public Animator m_bg101Anim;
    public GameObject m_scriptMaskBG;
    public Image m_scriptMask;
    public ScrollRect m_scrollRect;
    public Transform m_scrollContent;
    public GameObject m_hintButton;
    public Sprite[] m_itemSprite;   // indexed by ITEM_ID
    /// <summary>
    /// Stays null until the addressable Completed callback runs; INIT+1 waits on it, and
    /// AnswerStart dereferences it.
    /// </summary>
    private GameObject m_answerObject = null;
    /// <summary>
    /// Stays -1 until StartScript. Its value builds the script asset names and selects which flag
    /// is set when the script ends.
    /// </summary>
    private int m_scriptNo = -1;
    /// <summary>
    /// Recounted from eleven card flags at load and raised by AddCardNum. The WAIT phase starts
    /// script 7 once it reaches 11.
    /// </summary>
    private int m_cardNum;

    /// <summary>
    /// Only raises a flag, so callers can request a save during any phase; the save itself starts
    /// later in Update.
    /// </summary>
    public void StartGameSave()
    {
        m_saveGameData = true;
    }

    public void StartMemoSave()
    {
        m_saveMemoData = true;
    }

    // Start is called before the first update frame
    protected override void Start()
    {
        base.Start();
        ScriptInit(m_script);
        // Each handler returns an ADV_SCRIPT_FLOW value, so m_script calls it during playback
        // under the id given here.
        m_script.SetFunction(ScriptSetCharaAlpha, 19, m_script);
        m_script.SetFunction(ScriptStartMask, 21, m_script);
        m_script.SetFunction(ScriptCheckMask, 22, m_script);
        m_script.SetFunction(ScriptMaskOFF, 23, m_script);
        m_script.SetFunction(ScriptBGAnim, 24, m_script);

        // m_changeText needs at least three entries, filled from string table keys.
        SetText(m_changeText[0], "ST_GAME002");
        SetText(m_changeText[1], "ST_MENU004");
        SetText(m_changeText[2], "ST_MENU022");

        m_hintButton.SetActive(false);

        // Closing the detail window plays the cancel sound through this callback.
        m_detailWindow.SetCloseSePlayFunc(CancelSePlay);

        // Set last, so the first Update starts initialisation only after everything above is
        // wired.
        m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_INIT_PHASE;
    }

    public void MenuButtonClick()
    {
        KetteiSePlay();
        m_menu.MenuStart(this, true);
    }

    public void MemoButtonClick()
    {
        KetteiSePlay();
        m_memo.MemoStart();
    }

    public void AddCardNum()
    {
        // The label is updated at once; the WAIT phase compares the same counter with 11.
        m_cardNum++;
        m_cardNumText.text = "" + m_cardNum;
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
        // Saves start only while no file operation is pending. A game save takes precedence, so
        // when both flags are set the memo save waits for a later frame on which this check passes
        // again.
        if (m_file == null || m_file.IsEnd())
        {
            if (m_saveGameData)
            {
                // データセーブ
                StartSaveData();
                m_saveGameData = false;
            }
            else if (m_saveMemoData)
            {
                // Replacing m_file means the IsEnd check above holds off further saves until this
                // write completes.
                m_file = new AliFile();
                Color[] buffer = m_memo.GetBuffer();
                // Three bytes per pixel (R, G, B); alpha is not stored. A channel of 0.5 becomes
                // (byte)127.5, which is 127 because the cast truncates.
                byte[] imageBuffer = new byte[buffer.Length * 3];

                for (int i = 0; i < buffer.Length; i++)
                {
                    imageBuffer[i * 3] = (byte)(255.0f * buffer[i].r);
                    imageBuffer[i * 3 + 1] = (byte)(255.0f * buffer[i].g);
                    imageBuffer[i * 3 + 2] = (byte)(255.0f * buffer[i].b);
                }
                // Uses the same name INIT loads from, so the next session restores this image.
                m_file.SaveFileData("memo0.bin", imageBuffer);
                m_saveMemoData = false;
            }
        }
        switch (m_phase)
        {
            // Everything here starts within one frame. The memo load and the prefab creation are
            // asynchronous, so INIT+1 polls for both.
            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_INIT_PHASE:
                BannerStart();
                TopBannerStart();
                m_quiz.SetScene(this);
                m_itemList.SetScene(this);
                m_detailWindow.SetScene(this);
                m_file = new AliFile();
                m_file.LoadFileData("memo0.bin");
                if( !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
                {
                    // Before clear, Answer1 is parented under the scroll content and given this
                    // scene and the scroll rect. After clear, Answer2 is only parented.
                    Addressables.Instantiate<GameObject>("Answer1", null, false).Completed += (op) =>
                    {
                        GameObject go = op.Result;
                        go.transform.SetParent(m_scrollContent);
                        Answer1 answer1 = go.GetComponent<Answer1>();
                        answer1.SetClass(this, m_scrollRect);
                        m_answerObject = go;
                    };
                }
                else
                {
                    Addressables.Instantiate<GameObject>("Answer2", null, false).Completed += (op) =>
                    {
                        GameObject go = op.Result;
                        go.transform.SetParent(m_scrollContent);
                        m_answerObject = go;
                    };
                }
                // Advances without waiting; INIT+1 does the waiting.
                m_phase++;
                break;
            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_INIT_PHASE + 1:
                // Both the memo load and the answer prefab must be done. Until then this case just
                // returns each frame.
                if ( m_file.IsEnd() && m_answerObject != null )
                {
                    byte[] buffer = m_file.GetData();
                    // Saved data is applied only when it covers every pixel. For example, 100
                    // pixels need at least 300 bytes; shorter data is ignored and the memo keeps
                    // its current contents.
                    if( buffer != null )
                    {
                        Color[] data = m_memo.GetBuffer();
                        if(buffer.Length >= data.Length * 3)
                        {
                            for (int i = 0; i < data.Length; i++)
                            {
                                data[i].r = buffer[i * 3] / 255.0f;
                                data[i].g = buffer[i * 3 + 1] / 255.0f;
                                data[i].b = buffer[i * 3 + 2] / 255.0f;
                            }
                            // The loop writes into the array GetBuffer returned; SetBuffer is then
                            // called to apply it.
                            m_memo.SetBuffer();
                        }
                    }
                    // Each item below is re-added when its pickup flag is set and its use flag is
                    // not. For example, BOOK appears once BG014_UP_ITEM is set and stays until
                    // BG021_SET_ITEM.
                    m_cardNum = 0;
                    if ( GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG014_UP_ITEM) && 
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG021_SET_ITEM))
                    {
                        SetItemList(ITEM_ID.ITEM_ID_BOOK);
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG018_RIGHT_ITEM) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_AIR_PARTS_COMP))
                    {
                        SetItemList(ITEM_ID.ITEM_ID_AIR_PARTS1);
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_LEFT_ITEM) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_AIR_PARTS_COMP))
                    {
                        SetItemList(ITEM_ID.ITEM_ID_AIR_PARTS2);
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_AIR_PARTS_COMP) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG004_SET_ITEM))
                    {
                        SetItemList(ITEM_ID.ITEM_ID_AIR);
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG018_LEFT_ITEM) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG001_SET_ITEM))
                    {
                        SetItemList(ITEM_ID.ITEM_ID_KEY1);
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG036_ITEM) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_WHITE_CLEAR))
                    {
                        SetItemList(ITEM_ID.ITEM_ID_WHITE_HORSE);
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG044_LEFT_ITEM) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_WHITE_CLEAR))
                    {
                        SetItemList(ITEM_ID.ITEM_ID_WHITE_TOWER);
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG041_RIGHT_ITEM) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG058_SET_ITEM))
                    {
                        SetItemList(ITEM_ID.ITEM_ID_KEY2);
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG062_ITEM) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG056_SET_ITEM))
                    {
                        SetItemList(ITEM_ID.ITEM_ID_KEY3);
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG041_LEFT_ITEM) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG052_SET_ITEM))
                    {
                        SetItemList(ITEM_ID.ITEM_ID_KEY4);
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG014_DOWN_ITEM) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG040_BLACK_CLEAR) )
                    {
                        SetItemList(ITEM_ID.ITEM_ID_BLACK_TOWER);
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_RIGHT_ITEM) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG067_CLEAR))
                    {
                        SetItemList(ITEM_ID.ITEM_ID_REMOCON);
                    }
                    // Both REMOCON conditions can hold together, in which case AddItemList
                    // receives id 12 twice.
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_RIGHT_ITEM2) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG057_ITEM))
                    {
                        SetItemList(ITEM_ID.ITEM_ID_REMOCON);
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_RIGHT_ITEM) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG018_SET_ITEM))
                    {
                        SetItemList(ITEM_ID.ITEM_ID_KEYBOARD);
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG044_RIGHT_ITEM) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG015_SET_ITEM))
                    {
                        SetItemList(ITEM_ID.ITEM_ID_TOTTE);
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG055_ITEM) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG049_SET_ITEM))
                    {
                        SetItemList(ITEM_ID.ITEM_ID_SPANA);
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG026_ITEM) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG048_SET_ITEM))
                    {
                        SetItemList(ITEM_ID.ITEM_ID_DISH1);
                    }
                    // DISH2 keys on DISH1's use flag, so it appears only after DISH1 has been
                    // placed and disappears on BG027_CLEAR.
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG048_SET_ITEM) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG027_CLEAR))
                    {
                        SetItemList(ITEM_ID.ITEM_ID_DISH2);
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG028_ITEM) &&
                        !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG006_SET_ITEM) )
                    {
                        SetItemList(ITEM_ID.ITEM_ID_MAP);
                    }
                    // There are eleven card flags, so the count ranges from 0 to 11, and 11 is the
                    // WAIT phase trigger for script 7.
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG011_ITEM))
                    {
                        m_cardNum++;
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG014_UP_ITEM2))
                    {
                        m_cardNum++;
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_UP_ITEM))
                    {
                        m_cardNum++;
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_LEFT_ITEM))
                    {
                        m_cardNum++;
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG034_ITEM))
                    {
                        m_cardNum++;
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG039_ITEM))
                    {
                        m_cardNum++;
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG045_ITEM))
                    {
                        m_cardNum++;
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG047_ITEM))
                    {
                        m_cardNum++;
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG057_ITEM))
                    {
                        m_cardNum++;
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG063_ITEM))
                    {
                        m_cardNum++;
                    }
                    if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG022_ITEM))
                    {
                        m_cardNum++;
                    }
                    // The card counter is visible only after the game is cleared.
                    m_card.SetActive(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR));
                    m_cardNumText.text = "" + m_cardNum;
                    m_phase++;
                }
                break;
            // Chooses the opening: script 1 if it has never played. Otherwise, after clear, script
            // 6 once. Otherwise a 0.5-second fade-in.
            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_INIT_PHASE + 2:
                SetLoadingVisible(false);
                ClickNG(false);
                if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_SCRIPT_001))
                {
                    StartScript(1);
                }
                else if(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR) &&
                    !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_SCRIPT_SP_001))
                {
                    StartScript(6);
                }
                else
                {
                    BWIn(0.5f);
                    m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_BI_WAIT_PHASE;
                }
                break;
            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_WAIT_PHASE:
                // Checked every frame while idle. With all 11 cards, no detail window open and
                // script 7 not yet seen, it plays once; its end flag stops the repeat.
                if( m_cardNum >= 11 && !IsDetailWindowOpen() && 
                    !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_SCRIPT_SP_002))
                {
                    StartScript(7);
                }
                break;
            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_BI_WAIT_PHASE:
                // Waits for the fade-in to finish before accepting idle-state input such as
                // ToTitle.
                if (IsBWOIEnd())
                {
                    m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_WAIT_PHASE;
                }
                break;
            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_END_BO_WAIT_PHASE:
                // Reached after the fade that ToTitle starts, or directly after script 5.
                if (IsBWOIEnd())
                {
                    try
                    {
                        // Releases the instance through Addressables. If that throws, the object
                        // is destroyed directly so it does not outlive the scene.
                        Addressables.ReleaseInstance(m_answerObject, 0f);
                    }
                    catch (System.Exception)
                    {
                        Destroy(m_answerObject);
                    }
                    BannerStop();
                    SetLoadingVisible(true);
                    // m_phase then becomes 301, which has no case, so this transition is requested
                    // only once.
                    NextScene(SCENE_NO.TITLE_SCENE_ID);
                    m_phase++;
                }
                break;
            // Runs for one frame to prepare playback. It clears skip and the mask, binds
            // characters 1 and 2, and binds backgrounds as nodes 100, 101 and onward. It then
            // loads the assets named by m_scriptNo; for example, 3 gives "adv3" and "text3".
            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_SCRIPT_WAIT_PHASE:
                m_scriptSkip = false;
                m_scriptMaskBG.SetActive(false);
                m_scriptMask.enabled = false;
                m_script.SetCharaData(2, m_chara2.gameObject);
                m_script.SetCharaData(1, m_mainChara.gameObject);
                for (int i = 0; i < m_scriptBg.Length; i++)
                {
                    m_script.SetBgNode(100 + i, m_scriptBg[i]);
                }
                m_scriptClearBg.SetActive(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR));
                m_mainChara.SetVisible(false);
                m_script.GetComponent<Animator>().SetBool("Start", true);
                m_script.SetScript("adv" + m_scriptNo, "text" + m_scriptNo, null);
                m_phase++;
                break;
            // Polls until the script assets are loaded, then hides the loading display and starts
            // playback.
            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_SCRIPT_WAIT_PHASE + 1:
                if (m_script.IsScriptLoad())
                {
                    SetLoadingVisible(false);
                    m_script.StartScript();
                    m_phase++;
                }
                break;
            case GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_SCRIPT_WAIT_PHASE + 2:
                // When the script stops, it records that script's flag so the same trigger does
                // not replay it.
                if (m_script.IsStop())
                {
                    m_script.GetComponent<Animator>().SetBool("Start", false);
                    if (m_scriptNo == 1)
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_SCRIPT_001);
                        m_menu.InfoStart(this);
                    }
                    else if (m_scriptNo == 2)
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_SCRIPT_002);
                    }
                    else if (m_scriptNo == 3)
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_SCRIPT_003);
                    }
                    else if( m_scriptNo == 4)
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_SCRIPT_004);
                    }
                    else if (m_scriptNo == 5)
                    {
                        // Script 5 marks the game cleared, saves, and heads straight to the title
                        // transition. The break skips the shared save and return to WAIT below.
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR);
                        StartGameSave();
                        m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_END_BO_WAIT_PHASE;
                        break;
                    }
                    else if (m_scriptNo == 6)
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_SCRIPT_SP_001);
                    }
                    else if (m_scriptNo == 7)
                    {
                        GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_SCRIPT_SP_002);
                    }
                    // Every script other than 5 reaches this point, including numbers with no
                    // branch above. A save is requested and control returns to idle.
                    StartGameSave();
                    m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_WAIT_PHASE;
                }
                else if (m_scriptSkip && !m_reviewCheck)
                {
                    m_script.TouchFunc();
                }
                break;
        }
    }

    public void ToTitle()
    {
        // Accepted only from idle or the end-animation phase, so presses during loading, fades or
        // scripts are ignored.
        if (m_phase == GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_END_ANIM_WAIT_PHASE ||
            m_phase == GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_WAIT_PHASE )
        {
            SeAllLoopStop();
            SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO);
            BlackOut(0.5f);
            m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_END_BO_WAIT_PHASE;
        }
    }

    /// <summary>
    /// Returns false without opening while the close animation is still running. Otherwise it shows
    /// the info text keyed by the item id and opens the window.
    /// </summary>
    public bool StartDetailWindow( ITEM_ID itemId )
    {
        if(m_detailWindow.IsCloseAnim())
        {
            return false;
        }
        SetInfoText((int)itemId);
        m_detailWindow.StartWindow((int)itemId);
        return true;
    }

    public int GetDetailWindowItemId()
    {
        return m_detailWindow.GetItemId();
    }

    /// <summary>
    /// Passing 0 clears the info text before the window's close animation starts.
    /// </summary>
    public void CloseDetailWindow()
    {
        SetInfoText(0);
        m_detailWindow.EndWindow(true);
    }

    public bool IsDetailWindow()
    {
        return m_detailWindow.IsDraw();
    }

    public bool IsDetailWindowOpen()
    {
        return m_detailWindow.IsOpen();
    }

    public void ClickNG(bool ng)
    {
        m_clickNgObject.SetActive(ng);
    }

    public void SetItemList( ITEM_ID itemId )
    {
        m_itemList.AddItemList((int)itemId);
    }

    public void UnsetItemList(ITEM_ID itemId)
    {
        m_itemList.DeleteItemList((int)itemId);
    }

    /// <summary>
    /// Casts the list's int id straight to ITEM_ID with no range check.
    /// </summary>
    public ITEM_ID GetSelectItem()
    {
        return (ITEM_ID)m_itemList.GetSelectId();
    }

    public void ItemClick( Vector2 pos )
    {
        
    }

    public void StartWhiteOut(float timer)
    {
        WhiteOut(timer);
    }
    public void StartBlackOut(float timer)
    {
        BlackOut(timer);
    }
    public void StartBWIn(float timer)
    {
        BWIn(timer);
    }

    public bool CheckBWOIEnd()
    {
        return IsBWOIEnd();
    }

    public void OnLRButtonClick(bool left)
    {
        m_quiz.OnLRButtonClick(left);
    }

    public void OnBackButtonClick()
    {
        m_quiz.OnBackButtonClick();
    }

    public void SetLeftButtonActive( bool active )
    {
        m_leftButton.SetActive(active);
    }

    public void SetRightButtonActive(bool active)
    {
        m_rightButton.SetActive(active);
    }

    public void SetBackButtonActive(bool active)
    {
        m_backButton.SetActive(active);
    }

    public void ChangeBG(int no)
    {
        // The hint button is visible only on background 25. Changing the background stops all
        // looping sounds first.
        m_hintButton.SetActive(no==25);
        SeAllLoopStop();
        GlobalData.SetBgNo(no);
        m_quiz.ChangeBG(no);
        // Background 33 plays script 2 and background 63 plays script 3, each only until its flag
        // is set at script end.
        if( no == 33 )
        {
            if( !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_SCRIPT_002) )
            {
                StartScript(2);
            }
        }
        else if (no == 63)
        {
            if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_SCRIPT_003))
            {
                StartScript(3);
            }
        }
    }

    public void SetInfoText(int no)
    {
        if (no == 0)
        {
            m_infoText.text = "";
        }
        else
        {
            // The number goes through AliMain.AliNumberString to build the key; for example, BOOK
            // passes 8.
            m_infoText.text = GlobalData.GetStringData("ST_INFO_" + AliMain.AliNumberString(no, 3, 10));
        }
    }

    /// <summary>
    /// Overrides whatever phase is current. The switch sets everything up on the next Update, which
    /// also interrupts idle checks and fades.
    /// </summary>
    public void StartScript(int no)
    {
        m_scriptNo = no;
        m_phase = GAME_PARENT_SCENE_PHASE.GAME_PARENT_SCENE_SCRIPT_WAIT_PHASE;
    }

    /// <summary>
    /// setData is an int array. [0] chooses the character: 1 is the main one, anything else is
    /// chara2. [1] is 0–255, scaled to 0–1. [2] is divided by 1000. For example, {1, 128, 500}
    /// gives 0.502 and 0.5.
    /// </summary>
    public int ScriptSetCharaAlpha(System.Object setData, System.Object scliptData)
    {
        int[] buff = (int[])setData;
        if( buff[0] == 1 )
        {
            m_mainChara.SetAlpha(buff[1] / 255.0f, buff[2] / 1000.0f);
        }
        else
        {
            m_chara2.SetAlpha(buff[1] / 255.0f, buff[2] / 1000.0f);
        }
        return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_NEXT;
    }

    /// <summary>
    /// Enables the mask image and its background, then fires the animator trigger whose progress
    /// ScriptCheckMask polls.
    /// </summary>
    public int ScriptStartMask(System.Object setData, System.Object scliptData)
    {
        m_scriptMask.enabled = true;
        m_scriptMaskBG.SetActive(true);
        m_script.GetComponent<Animator>().SetTrigger("MatStart");
        return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_NEXT;
    }

    public int ScriptCheckMask(System.Object setData, System.Object scliptData)
    {
        // Reads animator layer 1. The script stays paused (SUB_STOP) until that state's normalized
        // time reaches 1, and only then continues.
        AnimatorStateInfo stateInfo = m_script.GetComponent<Animator>().GetCurrentAnimatorStateInfo(1);
        if (stateInfo.normalizedTime >= 1.0f)
        {
            return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_NEXT;
        }
        else
        {
            return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_STOP;
        }
    }

    /// <summary>
    /// Undoes ScriptStartMask. The script phase setup also resets both, in case a script ends with
    /// the mask still on.
    /// </summary>
    public int ScriptMaskOFF(System.Object setData, System.Object scliptData)
    {
        m_scriptMask.enabled = false;
        m_scriptMaskBG.SetActive(false);
        return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_NEXT;
    }

    public int ScriptBGAnim(System.Object setData, System.Object scliptData)
    {
        m_bg101Anim.SetTrigger("Start");
        return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_NEXT;
    }

    /// <summary>
    /// Toggled by the UI; the SCRIPT+2 case acts on it each frame.
    /// </summary>
    public void OnScriptSkip()
    {
        m_scriptSkip = !m_scriptSkip;
        KetteiSePlay();
    }

    /// <summary>
    /// Needs m_answerObject to have loaded with an Answer1 component. The index is the first unmet
    /// progress flag in the order checked, from 1 to 15, or 16 when all are set. For example,
    /// BG017_LEFT_ITEM set but BG014_UP_ITEM unset gives 2.
    /// </summary>
    public void AnswerStart()
    {
        Answer1 answer1 = m_answerObject.GetComponent<Answer1>();
        int indexNo = 0;
        if( !GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG017_LEFT_ITEM) )
        {
            indexNo = 1;
        }
        else if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG014_UP_ITEM) )
        {
            indexNo = 2;
        }
        else if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG018_RIGHT_ITEM))
        {
            indexNo = 3;
        }
        else if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG001_OPEN))
        {
            indexNo = 4;
        }
        else if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG036_ITEM))
        {
            indexNo = 5;
        }
        else if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG031_RIGHT_ITEM))
        {
            indexNo = 6;
        }
        else if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG044_LEFT_ITEM))
        {
            indexNo = 7;
        }
        else if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG058_OPEN))
        {
            indexNo = 8;
        }
        else if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG044_RIGHT_ITEM))
        {
            indexNo = 9;
        }
        else if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG067_CLEAR))
        {
            indexNo = 10;
        }
        else if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG062_ITEM))
        {
            indexNo = 11;
        }
        else if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG055_ITEM))
        {
            indexNo = 12;
        }
        else if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG026_ITEM))
        {
            indexNo = 13;
        }
        else if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG028_ITEM))
        {
            indexNo = 14;
        }
        else if (!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG014_DOWN_ITEM))
        {
            indexNo = 15;
        }
        else
        {
            indexNo = 16;
        }
        // Opens that answer entry; false is passed as the second argument.
        answer1.OnIndexClick(indexNo, false);
    }

    public void OnClickHintButton()
    {
        KetteiSePlay();
        // Opens the shared message window with the hint text; the button is shown only on
        // background 25.
        StartWindow(GlobalData.GetStringData("ST_HINT_001"), 0, null);
    }
}
