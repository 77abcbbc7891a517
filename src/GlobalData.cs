//共通クラス
//ゲーム内データ
using UnityEngine;
using UnityEngine.SceneManagement;

#region パラメータの各定義
//共通パラメータ
internal static class GLOBAL_DATA_CONST
{
	/// <summary>
	/// Name of the file read by StartLoadData and written by StartSaveData.
	/// </summary>
	public const string SAVE_DATA_FILE_NAME = "save.bin";
	public const int FLAG_MAX = 160;

	public const string REVIEW_SITE = "https://play.google.com/store/apps/details?id=com.ValtaNor.Escape101";
}
#endregion

//通信結果エラー番号
public enum ALI_RESULT_ERROR_NO {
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
	/// Values are not in order of declaration; each keeps its own fixed number, so reordering names
	/// changes nothing but new entries need unused numbers.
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
	/// Screen size values share this enum with sound numbers, which restart at 0 below.
	/// </summary>
	STANDARD_WIDTH = 540,
	STANDARD_HEIGHT = 960,
	/// <summary>
	/// Sound numbers run on from 0 by one; inserting an entry shifts every later number used by
	/// scripts.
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
    /// GetSceneString maps each of these to a scene name; a new entry needs a case there.
    /// </summary>
    BOOT_SCENE_ID,		//起動シーン
	TITLE_SCENE_ID,		//タイトルシーン
	GAME_MAIN_SCENE_ID,	//ゲームメインシーン
	RANKING_SCENE_ID,	//ランキング
	CREDIT_SCENE_ID,	//クレジット
	HELP_SCENE_ID,		//ヘルプ
};
