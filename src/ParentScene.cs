//-------------------------------------------------
//親シーンクラス
//-------------------------------------------------
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

/// <summary>
/// Base for the game's scenes. Start looks up the fade overlay, main scene object, confirm window
/// and banner by GameObject name, and nearly every wrapper below forwards to one of them only when
/// the reference is non-null, otherwise returning a fixed default so a scene still runs without
/// those objects. Update drives one delayed script SE and polls the review prompt's answer.
/// </summary>
public class ParentScene : MonoBehaviour {

	/// <summary>
	/// When true, ScriptSePlay plays nothing.
	/// </summary>
	protected bool m_scriptSkip;
	/// <summary>
	/// Set by PleaseReview and cleared by Update once the confirm window reports button 0 or 1.
	/// </summary>
	protected bool m_reviewCheck;

	//プラットフォーム
	public const ALI_PLATFORM g_Platform = ALI_PLATFORM.ALI_PLATFORM_ANDROID;
	public enum ALI_PLATFORM {
		ALI_PLATFORM_UNKNOWN,

		ALI_PLATFORM_WINDOWS,
		ALI_PLATFORM_ANDROID,
	};

	//HTML ID
	public const string HTML_ID = "Escape101";

	//BGMナンバー
	public enum BGM_NO : int {		
		BGM_TITLE

	};

	//定義
	private const bool m_debug = false;
    private const bool m_free = true;
    private const bool m_google = true;
    /// <summary>
    /// Constant returned by IsReview, which ScriptCheckGoogle branches on.
    /// </summary>
    private const bool m_review = true;

    //共通クラス
    protected BOMatScript m_bo;		//暗転クラス
    protected MainSceneClass m_main_scene;	//メインシーンクラス
	protected PurposeWindow m_purposeWindow;	//ウィンドウクラス

	//時間
	float m_scriptSeTimer;		//スクリプト用se再生タイマー
	/// <summary>
	/// Pending delayed SE number for Update, where -1 means none. Only one can be pending, so a
	/// second delayed request replaces the first together with m_scriptSeTimer.
	/// </summary>
	int m_scriptSeNo = -1;		//スクリプト用se再生ナンバー

	/// <summary>
	/// Shared by the load and save paths, and each start call replaces it, so CheckLoadData must
	/// finish before StartSaveData is called or it will poll the save instead.
	/// </summary>
	protected AliFile m_file;	//ファイルアクセス用

	//マイバナー
	protected MyBanner m_myBanner;

	//暗転開始処理
	protected void BWIn ( float timer = 0.5f ) {
		if ( m_bo != null ) {
			m_bo.In( timer );
		}
	}
	protected void BlackOut( float timer = 0.5f ) {
		if ( m_bo != null ) {
			m_bo.BlackOut( timer );
		}
	}
	protected void WhiteOut( float timer = 0.5f ) {
		if ( m_bo != null ) {
			m_bo.WhiteOut( timer );
		}
	}
	/// <summary>
	/// With no fade object this reports finished, so scenes waiting on a fade move on instead of
	/// stalling.
	/// </summary>
	public bool IsBWOIEnd() {
		if ( m_bo != null ) {
			return m_bo.IsEnd();
		}
		return true;
	}
    public static bool IsReview() {
        return m_review;
    }
	//AD初期化処理
	protected void AdInit() {
		// Runs only once Start has found the main scene object; the ids are passed straight
		// through to it.
		if ( m_main_scene != null ) {
			string iosAppID    = "YOUR_IOS_APP_ID";
			string androidAppID= "YOUR_ADMOB_APP_ID";

			string androidBanner = "YOUR_ADMOB_BANNER_ID";	//バナー広告
			string androidInter  = "YOUR_ADMOB_INTERSTITIAL_ID";	//インタースティシャル広告

			string unityAppID    = "YOUR_UNITY_GAME_ID";
			string unityAppKey   = "YOUR_UNITY_APP_KEY";

			m_main_scene.AdInit( true, iosAppID, unityAppID, unityAppKey, string.Empty, string.Empty, false, false, androidAppID, androidBanner, androidInter );  //Ad用
		}
	}
	public void BannerStart() {
		if ( m_main_scene != null ) {
			m_main_scene.BannerStart();
		}
	}
	public void TopBannerStart() {
		if ( m_main_scene != null ) {
            m_main_scene.TopBannerStart();            
		}
	}
	public void BannerStop() {
		if ( m_main_scene != null ) {
			m_main_scene.BannerStop();
		}
	}

	//マイバナー
	public void MyBannerStart() {
		if ( m_myBanner != null ) {
			m_myBanner.BannerStart( HTML_ID, true );
		}
	}
	public void MyBannerStop() {
		if ( m_myBanner != null ) {
			m_myBanner.BannerStop();
		}
	}
	public bool IsMyBannerStop() {
		if ( m_myBanner != null ) {
			return m_myBanner.IsStop();
		}
		return false;
	}
	public bool IsMyBannerSuccess() {
		if ( m_myBanner != null ) {
			return m_myBanner.IsSuccess();
		}
		// Defaults differ: with no banner object, IsMyBannerStop reports false but
		// IsMyBannerSuccess reports true.
		return true;
	}
	//AD表示
	public void StartAd() {
		if ( m_main_scene != null ) {
			m_main_scene.StartAd();
		}
	}
	public bool IsStopAd() {
		if ( m_main_scene != null ) {
			return m_main_scene.IsStopAd();
		}
		// Without a main scene both ad queries report true, so a caller waiting for the ad to stop
		// continues at once.
		return true;
	}
	public bool IsSuccessAd() {
		if ( m_main_scene != null ) {
			return m_main_scene.IsSuccessAd();
		}
		return true;
	}

	//シーン終了処理
	protected void NextScene( SCENE_NO scene ) {
		if ( m_main_scene != null ) {
			// GetSceneString turns the enum into a scene name, and a value it does not map becomes
			// an empty string.
			m_main_scene.NextScene( GetSceneString( scene ) );
		}
	}
	//ローディング
	protected void SetLoadingVisible( bool visible ) {
		if ( m_main_scene != null ) {
			m_main_scene.SetLoadingVisible( visible );
		}
	}


	//BGM再生
	public bool IsBGMPlay() {
		if ( m_main_scene != null ) {
			return m_main_scene.IsBGMPlay();
		}
		return false;
	}
	//デバッグテキスト
	public void SetDebugText( string text ) {
		if ( m_main_scene != null ) {
			m_main_scene.SetDebugText( text );
		}
	}
	//BGM再生（番号）
	public void BGMPlay( int no ) {
		if ( m_main_scene != null ) {
			m_main_scene.BGMPlay( no );
		}
	}
	//BGM再生（クリップ）
	public void BGMPlay( AudioClip clip ) {
		if ( m_main_scene != null ) {
			m_main_scene.BGMPlay( clip );
		}
	}
	//BGM停止
	public void BGMStop() {
		if ( m_main_scene != null ) {
			m_main_scene.BGMStop();
		}
	}
	//BGMポーズ
	public void BGMPause( bool pause ) {
		if ( m_main_scene != null ) {
			m_main_scene.BGMPause( pause );
		}
	}
	//BGM音量
	public void SetBGMVolume( float vol ) {
		if ( m_main_scene != null ) {
			m_main_scene.SetBGMVolume( vol );
		}
	}
	//SE再生
	public bool IsSePlay( int no ) {
		if ( m_main_scene != null ) {
			return m_main_scene.IsSePlay( no );
		}
		return false;
	}
	public bool IsAllSePlay() {
		if ( m_main_scene != null ) {
			return m_main_scene.IsAllSePlay();
		}
		return false;
	}
	//SE再生（番号指定）
	public void SEPlay( int no, AudioClip clip ) {
		if ( m_main_scene != null ) {
			m_main_scene.SEPlay( no, clip );
		}
	}
	public void SEPlay( int no, GLOBAL_DATA_DEFINE seNo ) {
		if ( m_main_scene != null ) {
			m_main_scene.SEPlay( no, (int)seNo );
		}
	}
	//リソース解放対応
	public bool SEPlay( AudioClip clip ) {
		if ( m_main_scene != null ) {
			return m_main_scene.SEPlay( clip );
		}
		return false;
	}
	public bool SEPlay( GLOBAL_DATA_DEFINE seNo ) {
		if ( m_main_scene != null ) {
			return m_main_scene.SEPlay( (int)seNo );
		}
		return false;
	}
	public bool SEPlay( GLOBAL_DATA_DEFINE seNo, bool loop ) {
		if ( m_main_scene != null ) {
			return m_main_scene.SEPlay( (int)seNo, loop );
		}
		return false;
	}
	public int GetSeNo() {
		if ( m_main_scene != null ) {
			return m_main_scene.GetSeNo();
		}
		return -1;
	}
	//SE停止
	public void SeAllLoopStop() {
		if ( m_main_scene != null ) {
			m_main_scene.SeAllLoopStop();
		}
	}
	//キャンセルSE
	public void CancelSePlay() {
		SEPlay( GLOBAL_DATA_DEFINE.GLOBAL_SE_CANCEL_NO );
	}
	//オーケーSE
	public void KetteiSePlay() {
		SEPlay( GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO );
	}
	//カーソルSE
	public void CursorSePlay() {
		SEPlay( GLOBAL_DATA_DEFINE.GLOBAL_SE_CURSOR_NO );
	}
	//BGMフェードで再生
	public void BGMFadePlay( BGM_NO no ) {
		BGMFadePlay( (int)no );
	}
	public void BGMFadePlay( int no ) {
		// Skips the call when that BGM number is already current, so requesting the playing track
		// again neither restarts nor re-fades it; fades take 0.5 seconds.
		if ( m_main_scene != null && m_main_scene.GetBgmNo() != no ) {
			m_main_scene.BGMFadePlay( no, 0.5f );
		}
	}
	public void BGMFadeStop() {
		if ( m_main_scene != null ) {
			m_main_scene.BGMFadeStop( 0.5f );
		}
	}
	//SE音量
	public void SetSEVolume( float vol ) {
		if ( m_main_scene != null ) {
			m_main_scene.SetSEVolume( vol );
		}
	}
	//決定時のSE
	public void PurposeWindowSePlay( int no ) {
		// Handed to the confirm window in Start: button 0 plays the OK SE and any other button
		// plays the cancel SE.
		if ( no == 0 ) {
			this.SEPlay( GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO );
		} else {
			this.SEPlay( GLOBAL_DATA_DEFINE.GLOBAL_SE_CANCEL_NO );
		}
	}
	public void SetFps( int fps ) {
		// Clamps to 0..1, since GAME_FPS_ONLY_AD is 2, then sets vSyncCount one higher: 0 gives
		// vSyncCount 1 (every refresh, so 60 on a 60 Hz display), and 1 or any larger input gives
		// 2 (30 on that display).
		if ( fps < 0 ) {
			fps = 0;
		} else if ( fps >= (int)GAME_FPS.GAME_FPS_ONLY_AD ) {
			fps = (int)GAME_FPS.GAME_FPS_ONLY_AD - 1;
		}
		GlobalData.SetFps( fps );
		QualitySettings.vSyncCount = fps + 1;
	}
	//データロード開始処理
	protected void StartLoadData() {
		m_file = new AliFile();
		m_file.LoadFileData( GLOBAL_DATA_CONST.SAVE_DATA_FILE_NAME );
	}
	//データ保存開始処理
	public void StartSaveData() {
		m_file = new AliFile();
		m_file.SaveFileData( GLOBAL_DATA_CONST.SAVE_DATA_FILE_NAME, GlobalData.GetSaveBin() );
	}

	//データロードチェック
	protected int CheckLoadData() {
		// Returns 0 while the read is still running and 1 when it has finished, including when no
		// file was found and the defaults stay in place. Returns -1 when the bytes could not be
		// turned into SaveData, in which case the current data is kept as well.
		if ( m_file.IsEnd() == true ) {
			byte[] binData = m_file.GetData();
			if ( binData == null ) {
				return 1;    //ファイルが見つからなかった
			}

			//データを分割してセーブデータとして格納する
			SaveData newData = SaveData.SaveDataFromByte( binData );
			if ( newData == null ) {
				return -1;	//エラーが起こった時処理を抜ける
			}

			GlobalData.SetSaveData( newData );

			return 1;	//正常
		}
		return 0;
	}
	//開始処理
	protected virtual void Start() {
		try {
			// A missing object makes this block throw; the catch then clears the fade, main scene
			// and window references so their wrappers become no-ops, while m_myBanner keeps
			// whatever was assigned before the failure.
			m_myBanner = GameObject.Find( "MyBannerCanvas" ).GetComponent<MyBanner>();
			// 540 by 960 matches STANDARD_WIDTH and STANDARD_HEIGHT.
			m_myBanner.InitPos( 540, 960 );

			m_bo = GameObject.Find( "BOMat" ).GetComponent<BOMatScript>();
			m_main_scene = GameObject.Find( "MainSceneCamera" ).GetComponent<MainSceneClass>();

			m_purposeWindow = GameObject.Find( "PurposeWindow" ).GetComponent<PurposeWindow>();
			// Routes button clicks to PurposeWindowSePlay; the window calls this delegate on every
			// click.
			m_purposeWindow.SetSePlay( PurposeWindowSePlay );
		} catch ( System.Exception ) {
			m_purposeWindow = null;
			m_bo = null;
			m_main_scene = null;
		}
	}
	//窓開始
	public void StartWindow( string text, int buttonNum = 0, string[] buttonText = null ) {
		if ( m_purposeWindow != null ) {
			m_purposeWindow.StartWindow( text, buttonNum, buttonText );
		}
	}
	public void StartYNWindow( string text ) {
		// Yes is button 0 and No is button 1, with both labels taken from the current language
		// table.
		this.StartWindow( text, 2, new string[]{ GlobalData.GetStringData( "ST_YES" ), GlobalData.GetStringData( "ST_NO" ) } );
	}
	//ウインドウの結果
	public int GetWindowSelectButton() {
		if ( m_purposeWindow != null ) {
			return m_purposeWindow.GetWindowSelectButton();
		}
		// With no window, callers get 1, the value they treat as the No or cancel choice, so
		// nothing waits forever.
		return 1;
	}

	// Update is called once per frame
	protected virtual void Update () {
		// Counts down the delay set by ScriptStartSe each frame and plays the SE once it drops
		// below zero.
		if ( m_scriptSeNo >= 0 ) {
			m_scriptSeTimer -= Time.deltaTime;
			if ( m_scriptSeTimer < 0 ) {
				SEPlay( (GLOBAL_DATA_DEFINE)m_scriptSeNo );
				m_scriptSeNo = -1;
			}
		}

		// The window reports -1 until a button is pressed, so this keeps polling each frame until
		// it sees 0 or 1.
		if ( m_reviewCheck == true ) {
			int result = GetWindowSelectButton();
			if ( result == 0 ) {
				//レビューサイトへ飛ばす
				Application.OpenURL( GLOBAL_DATA_CONST.REVIEW_SITE );
				m_reviewCheck = false;
			} else if ( result == 1 ) {
				//キャンセルの時は何もしない
				m_reviewCheck = false;
			}
		}
	}

	//シーン名の取得
	private string GetSceneString( SCENE_NO scene ) {
		switch ( scene ) {
			case SCENE_NO.BOOT_SCENE_ID:            return "BootScene";		//起動シーン
			case SCENE_NO.TITLE_SCENE_ID:			return "TitleScene";		//タイトルシーン
			case SCENE_NO.GAME_MAIN_SCENE_ID:		return "GameMainScene";		//ゲームメインシーン
			case SCENE_NO.RANKING_SCENE_ID:			return "RankingScene";		//ランキング
			case SCENE_NO.CREDIT_SCENE_ID:			return "CreditScene";		//クレジット
			case SCENE_NO.HELP_SCENE_ID:			return "HelpScene";		//ヘルプ

			default:								return string.Empty;
		}
	}

	//テキストのセット
    public static void SetText( string nodeName, string textId ) {
        // Throws if no object of that name exists; textId is looked up in the current language
        // table, so an unknown id shows as empty text.
        Text text = GameObject.Find( nodeName ).GetComponent<Text>();
        SetText( text, textId );
    }

    public static void SetText( Text text, string textId ) {
        text.text = GlobalData.GetStringData( textId );
    }


	//共通処理
	//--------------------------------------------
	//スクリプト用初期化
	protected void ScriptInit ( AliScript script ) {
		// Registers each shared handler under its command number, 30 to 39, with the script itself
		// as extra data that the handlers cast back from scliptData. A handler returns either a
		// jump index of 0 or more or one of the ADV_SCRIPT_FLOW values.
		script.SetFunction( ScriptCharaOrderFunc, (int)GLOBAL_DATA_DEFINE_SCRIPT.GLOBAL_DATA_DEFINE_SCRIPT_CHARACTOR_CHENGE_ORDER, script );
		script.SetFunction( ScriptCharaAnimFunc, (int)GLOBAL_DATA_DEFINE_SCRIPT.GLOBAL_DATA_DEFINE_SCRIPT_CHARACTOR_CHENGE_ANIM, script );
		script.SetFunction( ScriptCheckAnimFunc, (int)GLOBAL_DATA_DEFINE_SCRIPT.GLOBAL_DATA_DEFINE_SCRIPT_CHECK_ANIM, script );
		script.SetFunction( ScriptChangeSceneFunc, (int)GLOBAL_DATA_DEFINE_SCRIPT.GLOBAL_DATA_DEFINE_SCRIPT_CHANGE_SCENE, script );

        script.SetFunction( ScriptStartBGM, (int)GLOBAL_DATA_DEFINE_SCRIPT.GLOBAL_DATA_DEFINE_SCRIPT_START_BGM, script );
        script.SetFunction( ScriptStopBGM, (int)GLOBAL_DATA_DEFINE_SCRIPT.GLOBAL_DATA_DEFINE_SCRIPT_STOP_BGM, script );
        script.SetFunction( ScriptStartSe, (int)GLOBAL_DATA_DEFINE_SCRIPT.GLOBAL_DATA_DEFINE_SCRIPT_START_SE, script );

        script.SetFunction( ScriptCheckLanguageJp, (int)GLOBAL_DATA_DEFINE_SCRIPT.GLOBAL_DATA_DEFINE_SCRIPT_CHECK_LANG_JP, script );
        script.SetFunction( ScriptCheckGoogle, (int)GLOBAL_DATA_DEFINE_SCRIPT.GLOBAL_DATA_DEFINE_SCRIPT_CHECK_GOOGLE, script );

        script.SetFunction( PleaseReview, (int)GLOBAL_DATA_DEFINE_SCRIPT.GLOBAL_DATA_DEFINE_SCRIPT_PLEASE_REVIEW, script );

		script.SetBwoiNode( m_bo );

		// ScriptSePlay also becomes the script's SE callback.
		script.SetSeFunc( ScriptSePlay );

		//タイマー初期化
		m_scriptSeNo = -1;
	}

	/// <summary>
	/// Adapter that returns 1 or 0 for callers expecting an int; setData must be an
	/// AliScript.ConditonFuncData.
	/// </summary>
	public int CheckScriptCond( object setData, object scliptData ) {
		if ( _CheckScriptCond( (AliScript.ConditonFuncData)setData, scliptData ) ) {
			return 1;
		}
		return 0;
	}
	/// <summary>
	/// Reads type f, operand n and operator c. The only type, GAME_TYPE_SCENE, compares 0 inside
	/// GameMainScene and -1 elsewhere against n, so with EQ and n = 0 the condition holds only in
	/// GameMainScene. With checkNext set it holds without comparing, and unknown types fail.
	/// </summary>
	public bool _CheckScriptCond( AliScript.ConditonFuncData setData, object scliptData, bool checkNext = false ) {
		int type = setData.f;
		int no   = setData.n;
		int cond = setData.c;

		switch ( (GAME_TYPE)type ) {
		case GAME_TYPE.GAME_TYPE_SCENE:
			if ( checkNext == true ) {
				return true;
			}
			int cnt = -1;
			if ( this is GameMainScene ) {
				cnt = 0;
			}
			return IsCond( cnt, no, cond );
		}
		return false;
	}
	public bool IsCond( int a, int b, int cond ) {
		// Compares a against b with operator c; an unknown operator yields false.
		switch ( (AliScript.ADV_CONDITON)cond ) {
		case AliScript.ADV_CONDITON.ADV_CONDITION_EQ:			return a == b;
		case AliScript.ADV_CONDITON.ADV_CONDITION_NOT_EQ:		return a != b;
		case AliScript.ADV_CONDITON.ADV_CONDITION_ABOVE:		return a  > b;
		case AliScript.ADV_CONDITON.ADV_CONDITION_ABOVE_EQ:		return a >= b;
		case AliScript.ADV_CONDITON.ADV_CONDITION_BELOW:		return a  < b;
		case AliScript.ADV_CONDITON.ADV_CONDITION_BELOW_EQ:		return a <= b;
		}
		return false;
	}
	//キャラ順番入れ替え
	public int ScriptCharaOrderFunc( object setData, object scliptData ) {
        // setData holds the command's int arguments, and order[0] is passed to ChangeCharaOrder.
        int[] order = (int[])setData;
        int no = order[0];
        ( (AliScript)scliptData ).ChangeCharaOrder( no );
        return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_NEXT;
    }
	//キャラアニメ設定
	public int ScriptCharaAnimFunc( object setData, object scliptData ) {
        int[] order = (int[])setData;
        int charaNo = order[0];
        int animNo = order[1];
        AliScriptChara chara = ((AliScript)scliptData).GetCharaData( charaNo );
        chara.SetAnim( animNo );

        return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_NEXT;
    }
	//キャラアニメチェック
	public int ScriptCheckAnimFunc( object setData, object scliptData ) {
        int[] order = (int[])setData;
        int charaNo = order[0];
        int animNo = order[1];
        AliScriptChara chara = ((AliScript)scliptData).GetCharaData( charaNo );
        // Returning STOP while CheckAnim is true makes the script repeat this command next frame,
        // so it waits until that check turns false.
        if (chara.CheckAnim(animNo)) {
            return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_STOP;
        }
        return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_NEXT;
    }
	//シーン切り替え
	virtual public int ScriptChangeSceneFunc( object setData, object scliptData ) {
		// Virtual so a derived scene can replace it; this version only moves on to the next
		// command.
		return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_NEXT;
    }
	//SE開始
	public int ScriptStartSe( object setData, object scliptData ) {
        int[] order = (int[])setData;
        // Two or more arguments delay the SE by order[1] milliseconds through Update, so [5, 1500]
        // plays GLOBAL_SE_DOOR_OPEN_NO after 1.5 seconds. A single argument plays at once.
        if ( order.Length > 1 ) {
			m_scriptSeNo = order[0];
			m_scriptSeTimer = order[1] / 1000.0f;
		} else {
			SEPlay( (GLOBAL_DATA_DEFINE)order[0] );
		}
        return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_NEXT;
    }
	//BGM開始
	public int ScriptStartBGM( object setData, object scliptData ) {
        int[] order = (int[])setData;
        // order[0] is cast to BGM_NO and faded in, and skipped if it is already playing.
        BGMFadePlay( (BGM_NO)order[0] );
        return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_NEXT;
    }
	//BGM停止
	public int ScriptStopBGM( object setData, object scliptData ) {
		BGMFadeStop();
		return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_NEXT;
    }
	//言語チェック
	public int ScriptCheckLanguageJp( object setData, object scliptData ) {
        int[] order = (int[])setData;
        AliLanguage.ALI_LANGUAGE lang = AliLanguage.g_lang;
        if ( lang == AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_JAPANESE ) {
            // A jump: in Japanese the script continues at command index order[0], and otherwise at
            // the next command.
            return order[0];
        }
        return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_NEXT;
    }
	//Googleチェック
	public int ScriptCheckGoogle( object setData, object scliptData ) {
        int[] order = (int[])setData;
        // Jumps to order[0] when review mode is off or FLAG_ID_SCRIPT_SP_001 is set; with m_review
        // fixed at true, only the flag decides.
        if ( IsReview() == false || GlobalData.IsFlag( GlobalData.FLAG_ID.FLAG_ID_SCRIPT_SP_001 ) == true ) {
            return order[0];
        }
        return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_NEXT;
    }

	//レビュー確認
	public int PleaseReview( object setData, object scliptData ) {
		// The answer is handled later in Update, which opens the review page on button 0.
		m_reviewCheck = true;
		this.StartYNWindow( GlobalData.GetStringData( "ST_GAME001" ) );
		return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_NEXT;
	}
	//SE再生
	public int ScriptSePlay( object setData, object scliptData ) {
		// Always returns NON, so a page or OK sound never alters the script flow; skip mode only
		// suppresses the sound.
		if ( m_scriptSkip == true ) {
			return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_NON;
		}

        int[] order = (int[])setData;
        // order[0] 0 with order[1] 0 plays the page SE, order[0] 1 plays the OK SE, and any other
        // combination is silent.
        if ( order[0] == 0 ) {
            if ( order[1] == 0 ) {
                SEPlay(GLOBAL_DATA_DEFINE.GLOBAL_SE_PAGE_NO);
            }
        } else if ( order[0] == 1 ) {
            KetteiSePlay();
        }
        return (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_NON;
    }
}
