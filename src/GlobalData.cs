//共通クラス
//ゲーム内データ
using UnityEngine;
using UnityEngine.SceneManagement;

#region パラメータの各定義
//共通パラメータ
internal static class GLOBAL_DATA_CONST
{
	/// <summary>
	/// The name ParentScene gives AliFile for both loading and saving.
	/// </summary>
	public const string SAVE_DATA_FILE_NAME = "save.bin";
	public const int FLAG_MAX = 160;

	/// <summary>
	/// Opened by ParentScene.Update when the review prompt is answered with button 0.
	/// </summary>
	public const string REVIEW_SITE = "https://play.google.com/store/apps/details?id=com.ValtaNor.Escape101";
}
#endregion

//通信結果エラー番号
public enum ALI_RESULT_ERROR_NO {
	/// <summary>
	/// -1 marks a network failure and 0 no error; the other codes are spaced 100 apart per
	/// category.
	/// </summary>
	RESULT_ERROR_NO_NETWORK = -1,
	RESULT_ERROR_NO_NON = 0,
	RESULT_ERROR_NO_DBERROR = 100,
	RESULT_ERROR_NO_VERSION = 200,
	RESULT_ERROR_NO_ARGUMENT = 300,
	RESULT_ERROR_NO_USER_ERROR = 400,
	RESULT_ERROR_NO_SERVER = 500,
};

//クレジットのリンク
public enum CREDIT_LINK_ID {
	/// <summary>
	/// Values are explicit and not in declaration order (18 to 22 are declared before 10 to 17), so
	/// code must rely on the numeric value, not the position.
	/// </summary>
	CREDIT_LINK_VALTANOR_ID = 0,
	CREDIT_LINK_VALTANOR_TWITTER_ID = 1,
	CREDIT_LINK_AC_ID = 2,
	CREDIT_LINK_PIPOYA_ID = 3,
	CREDIT_LINK_RII_ID = 4,
	CREDIT_LINK_TYPE_LABO_ID = 5,
	CREDIT_LINK_MINIKURU_ID = 6,
	CREDIT_LINK_KAKURE_ID = 7,
	CREDIT_LINK_KRACHWARE_ID = 8,
	CREDIT_LINK_ETORIE_ID = 9,
	CREDIT_LINK_ILLUSTRAIN_ID = 18,
	CREDIT_LINK_SOZAI_GOOD_ID = 19,
	CREDIT_LINK_NEKOBOLT_ID = 20,
	CREDIT_LINK_TURBOSQUID_ID = 21,
	CREDIT_LINK_UNITY_STORE_ID = 22,
	CREDIT_LINK_BACH_ID = 10,
	CREDIT_LINK_BASTET_TAIL_ID = 11,
	CREDIT_LINK_PR_MUSIC_ID = 12,
	CREDIT_LINK_KOMORIDAIRA_ID = 13,
	CREDIT_LINK_FREE_SOUND_EFFECT_ID = 14,
	CREDIT_LINK_SE_LABO_ID = 15,
	CREDIT_LINK_SE_JITENN_ID = 16,
	CREDIT_LINK_THE_MATCHMAKERS_ID = 17,
};

//共通パラメータ
public enum GLOBAL_DATA_DEFINE {
	/// <summary>
	/// Screen size in pixels; ParentScene.Start passes the same 540 by 960 to the banner. These two
	/// share the enum with the SE numbers without affecting them.
	/// </summary>
	STANDARD_WIDTH = 540,
	STANDARD_HEIGHT = 960,
	/// <summary>
	/// SE numbers restart at 0 and count up in declaration order, so GLOBAL_SE_BALLOON_NO is 4 and
	/// GLOBAL_SE_BUTTON_CLICK_NO is 21; ParentScene passes them to SEPlay as int, so inserting one
	/// renumbers every later sound.
	/// </summary>
	GLOBAL_SE_OK_NO = 0,
    GLOBAL_SE_CANCEL_NO,
    GLOBAL_SE_CURSOR_NO,
    GLOBAL_SE_PAGE_NO,

    GLOBAL_SE_BALLOON_NO,       //吹き出し
    GLOBAL_SE_DOOR_OPEN_NO,     //あける扉
    GLOBAL_SE_BATH_NO,          //お風呂
    GLOBAL_SE_HIKIDASHI_CLOSE_NO,   //引き出し
    GLOBAL_SE_HIKIDASHI_OPEN_NO,    //引き出し開ける
    GLOBAL_SE_JAGUCHI_NO,       //蛇口
    GLOBAL_SE_KEY_NO,           //カギ1
    GLOBAL_SE_DOOR_NG_NO,       //開かない扉4.wav
    GLOBAL_SE_WATER_NO,         //水
    GLOBAL_SE_REIZOUKO_CLOSE_NO,    //冷蔵庫
    GLOBAL_SE_REIZOUKO_OPEN_NO, //冷蔵庫ひらく
    GLOBAL_SE_SPANA_NO,         //スパナ
    GLOBAL_SE_SWITCH_NO,        //スイッチ
    GLOBAL_SE_TANA_CLOSE_NO,    //棚
    GLOBAL_SE_TANA_OPEN_NO,     //棚ひらく
    GLOBAL_SE_TV_NO,            //TV
    GLOBAL_SE_WARAI_NO,         //笑い声
	GLOBAL_SE_BUTTON_CLICK_NO,	//ボタンクリック
};

//シーン番号
public enum SCENE_NO {	
    /// <summary>
    /// ParentScene.GetSceneString maps each value to its scene name.
    /// </summary>
    BOOT_SCENE_ID,		//起動シーン
	TITLE_SCENE_ID,		//タイトルシーン
	GAME_MAIN_SCENE_ID,	//ゲームメインシーン
	RANKING_SCENE_ID,	//ランキング
	CREDIT_SCENE_ID,	//クレジット
	HELP_SCENE_ID,		//ヘルプ
};

//ゲーム種別（スクリプトの条件）
public enum GAME_TYPE {
	/// <summary>
	/// Read from a condition's f field by ParentScene._CheckScriptCond; this is the only type, so
	/// any other value fails the check.
	/// </summary>
	GAME_TYPE_SCENE,
};

//フレームレート（vSyncCount - 1）
public enum GAME_FPS {
	/// <summary>
	/// The stored value plus one becomes vSyncCount, so 0 gives 1 and 1 gives 2; ParentScene.SetFps
	/// never stores GAME_FPS_ONLY_AD itself.
	/// </summary>
	GAME_FPS_60,
	GAME_FPS_30,
	GAME_FPS_ONLY_AD,
};

//スクリプト関数の戻り値（0以上はその命令へジャンプ）
public enum ADV_SCRIPT_FLOW {
	/// <summary>
	/// All negative, so that any value of 0 or more returned by a script handler can mean a jump to
	/// that command index.
	/// </summary>
	ADV_SCRIPT_SUB_NON = -3,	//流れを変えない
	ADV_SCRIPT_SUB_NEXT = -2,	//次の命令へ
	ADV_SCRIPT_SUB_STOP = -1,	//次のフレームで同じ命令をもう一度
};

//スクリプト命令番号（19, 21～24はGameMainSceneが使う）
public enum GLOBAL_DATA_DEFINE_SCRIPT {
	/// <summary>
	/// Numbers 30 to 39 in order; ParentScene.ScriptInit registers a handler for each of them.
	/// </summary>
	GLOBAL_DATA_DEFINE_SCRIPT_CHARACTOR_CHENGE_ORDER = 30,
	GLOBAL_DATA_DEFINE_SCRIPT_CHARACTOR_CHENGE_ANIM,
	GLOBAL_DATA_DEFINE_SCRIPT_CHECK_ANIM,
	GLOBAL_DATA_DEFINE_SCRIPT_CHANGE_SCENE,
	GLOBAL_DATA_DEFINE_SCRIPT_START_BGM,
	GLOBAL_DATA_DEFINE_SCRIPT_STOP_BGM,
	GLOBAL_DATA_DEFINE_SCRIPT_START_SE,
	GLOBAL_DATA_DEFINE_SCRIPT_CHECK_LANG_JP,
	GLOBAL_DATA_DEFINE_SCRIPT_CHECK_GOOGLE,
	GLOBAL_DATA_DEFINE_SCRIPT_PLEASE_REVIEW,
};

//背景番号（BG_GAME_0nn = nn）
public enum ENUM_BG_GAME {
	/// <summary>
	/// Members without a value follow the previous one, so BG_GAME_032 is 32 (24 plus 8) and
	/// BG_GAME_043 is 43.
	/// </summary>
	BG_GAME_010 = 10,
	BG_GAME_024 = 24,
	BG_GAME_025,
	BG_GAME_026,
	BG_GAME_027,
	BG_GAME_028,
	BG_GAME_029,
	BG_GAME_030,
	BG_GAME_031,
	BG_GAME_032,
	BG_GAME_034 = 34,
	BG_GAME_035,
	BG_GAME_036,
	BG_GAME_037,
	BG_GAME_038,
	BG_GAME_042 = 42,
	BG_GAME_043,
};

//ゲーム内データ
public static class GlobalData {
	//フラグ
	public enum FLAG_ID {
		/// <summary>
		/// Each value, counting from 0 in declaration order, is the index into the save data's flag
		/// array, so inserting or reordering entries moves every later flag to another slot.
		/// </summary>
		FLAG_ID_AIR_PARTS_COMP,
		FLAG_ID_BG001_OPEN,
		FLAG_ID_BG001_SET_ITEM,
		FLAG_ID_BG004_SET_ITEM,
		FLAG_ID_BG006_SET_ITEM,
		FLAG_ID_BG011_ITEM,
		FLAG_ID_BG014_DOWN_ITEM,
		FLAG_ID_BG014_UP_ITEM,
		FLAG_ID_BG014_UP_ITEM2,
		FLAG_ID_BG015_OPEN,
		FLAG_ID_BG015_SET_ITEM,
		FLAG_ID_BG016_CLEAR,
		FLAG_ID_BG016_OPEN,
		FLAG_ID_BG017_LEFT_ITEM,
		FLAG_ID_BG017_RIGHT_ITEM,
		FLAG_ID_BG017_UP_ITEM,
		FLAG_ID_BG018_LEFT_ITEM,
		FLAG_ID_BG018_RIGHT_ITEM,
		FLAG_ID_BG018_SET_ITEM,
		FLAG_ID_BG019_CLEAR,
		FLAG_ID_BG019_OPEN,
		FLAG_ID_BG020_CLEAR,
		FLAG_ID_BG020_OPEN,
		FLAG_ID_BG021_SET_ITEM,
		FLAG_ID_BG022_ITEM,
		FLAG_ID_BG025_CLEAR,
		FLAG_ID_BG025_OPEN,
		FLAG_ID_BG026_ITEM,
		FLAG_ID_BG027_CLEAR,
		FLAG_ID_BG027_OPEN,
		FLAG_ID_BG028_ITEM,
		FLAG_ID_BG030_CLEAR,
		FLAG_ID_BG030_OPEN,
		FLAG_ID_BG031_LEFT_ITEM,
		FLAG_ID_BG031_RIGHT_ITEM,
		FLAG_ID_BG031_RIGHT_ITEM2,
		FLAG_ID_BG034_ITEM,
		FLAG_ID_BG035_CLEAR,
		FLAG_ID_BG035_OPEN,
		FLAG_ID_BG036_ITEM,
		FLAG_ID_BG039_ITEM,
		FLAG_ID_BG040_BLACK_CLEAR,
		FLAG_ID_BG040_BLACK_OPEN,
		FLAG_ID_BG040_WHITE_CLEAR,
		FLAG_ID_BG040_WHITE_OPEN,
		FLAG_ID_BG041_LEFT_ITEM,
		FLAG_ID_BG041_RIGHT_ITEM,
		FLAG_ID_BG044_LEFT_ITEM,
		FLAG_ID_BG044_RIGHT_ITEM,
		FLAG_ID_BG045_ITEM,
		FLAG_ID_BG047_ITEM,
		FLAG_ID_BG048_SET_ITEM,
		FLAG_ID_BG049_SET_ITEM,
		FLAG_ID_BG052_OPEN,
		FLAG_ID_BG052_SET_ITEM,
		FLAG_ID_BG054_CLEAR,
		FLAG_ID_BG054_OPEN,
		FLAG_ID_BG055_ITEM,
		FLAG_ID_BG056_OPEN,
		FLAG_ID_BG056_SET_ITEM,
		FLAG_ID_BG057_ITEM,
		FLAG_ID_BG058_OPEN,
		FLAG_ID_BG058_SET_ITEM,
		FLAG_ID_BG060_SWITCH_ON,
		FLAG_ID_BG061_CLEAR,
		FLAG_ID_BG061_CLEAR2,
		FLAG_ID_BG061_OPEN,
		FLAG_ID_BG061_OPEN2,
		FLAG_ID_BG062_ITEM,
		FLAG_ID_BG063_ITEM,
		FLAG_ID_BG065_CLEAR,
		FLAG_ID_BG065_OPEN,
		FLAG_ID_BG066_CLEAR,
		FLAG_ID_BG066_CLEAR2,
		FLAG_ID_BG066_OPEN,
		FLAG_ID_BG066_OPEN2,
		FLAG_ID_BG067_CLEAR,
		FLAG_ID_BG068_CLEAR,
		FLAG_ID_BG068_OPEN,
		FLAG_ID_BG069_CLEAR,
		FLAG_ID_BG069_OPEN,
		FLAG_ID_CLEAR,
		FLAG_ID_SCRIPT_001,
		FLAG_ID_SCRIPT_002,
		FLAG_ID_SCRIPT_003,
		FLAG_ID_SCRIPT_004,
		FLAG_ID_SCRIPT_SP_001,
		FLAG_ID_SCRIPT_SP_002,
	};

	/// <summary>
	/// Live progress shared through the static accessors below; it starts as a fresh SaveData until
	/// a load replaces it.
	/// </summary>
	private static SaveData m_saveData = new SaveData();
	/// <summary>
	/// String table cached for the language held in m_stringLang; GetStringData rebuilds it when
	/// AliLanguage.g_lang changes.
	/// </summary>
	private static AliJsonString m_string;
	private static AliLanguage.ALI_LANGUAGE m_stringLang;

	//フラグ
	public static bool IsFlag( FLAG_ID id ) {
		return m_saveData.m_flag[(int)id];
	}
	public static void SetFlag( FLAG_ID id ) {
		// Flags are only ever set; nothing in this class clears a single flag, and only
		// ResetSaveData replaces them all.
		m_saveData.m_flag[(int)id] = true;
	}

	//背景番号
	public static int GetBgNo() {
		return m_saveData.m_bgNo;
	}
	public static void SetBgNo( int no ) {
		m_saveData.m_bgNo = no;
	}

	//フレームレート
	public static int GetFps() {
		return m_saveData.m_fps;
	}
	public static void SetFps( int fps ) {
		m_saveData.m_fps = fps;
	}

	//セーブデータ
	public static byte[] GetSaveBin() {
		return m_saveData.SaveDataToByte();
	}
	public static void SetSaveData( SaveData data ) {
		// Replaces the live data with the given object; ParentScene.CheckLoadData calls this only
		// after the bytes have parsed.
		m_saveData = data;
	}
	//新規ゲーム（フレームレートの設定は残す）
	public static void ResetSaveData() {
		// Keeps the frame-rate choice across a new game: fps is read before the new SaveData
		// replaces everything else, then written back into it.
		int fps = m_saveData.m_fps;
		m_saveData = new SaveData();
		m_saveData.m_fps = fps;
	}

	//今の言語の文字列
	public static string GetStringData( string id ) {
		// Reloads when nothing is cached yet or the language has changed since the last load;
		// Japanese uses string_ja and every other language uses string_en.
		if ( m_string == null || m_stringLang != AliLanguage.g_lang ) {
			m_stringLang = AliLanguage.g_lang;
			m_string = AliJsonString.Load( m_stringLang == AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_JAPANESE ? "string_ja" : "string_en" );
		}
		// An id missing from the table returns an empty string.
		return m_string.GetString( id );
	}
}
