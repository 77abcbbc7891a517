//-------------------------------------------------
//クレジットシーン
//-------------------------------------------------
using UnityEngine;

public class CreditScene : ParentScene {

	//CREDIT_LINK_ID の値ごとのアドレス（分からないサイトは仮のアドレス）
	static readonly string[] LINK_URL = {
		"https://example.com/YOUR_SITE_URL",				//0
		"https://example.com/YOUR_TWITTER_URL",				//1
		"https://example.com/YOUR_AC_URL",					//2
		"https://example.com/YOUR_PIPOYA_URL",				//3
		"https://example.com/YOUR_RII_URL",					//4
		"https://example.com/YOUR_TYPE_LABO_URL",			//5
		"https://example.com/YOUR_MINIKURU_URL",			//6
		"https://example.com/YOUR_KAKURE_URL",				//7
		"https://example.com/YOUR_KRACHWARE_URL",			//8
		"https://example.com/YOUR_ETORIE_URL",				//9
		"https://example.com/YOUR_BACH_URL",				//10
		"https://example.com/YOUR_BASTET_TAIL_URL",			//11
		"https://example.com/YOUR_PR_MUSIC_URL",			//12
		"https://example.com/YOUR_KOMORIDAIRA_URL",			//13
		"https://example.com/YOUR_FREE_SOUND_EFFECT_URL",	//14
		"https://example.com/YOUR_SE_LABO_URL",				//15
		"https://example.com/YOUR_SE_JITENN_URL",			//16
		"https://example.com/YOUR_THE_MATCHMAKERS_URL",		//17
		"https://example.com/YOUR_ILLUSTRAIN_URL",			//18
		"https://example.com/YOUR_SOZAI_GOOD_URL",			//19
		"https://example.com/YOUR_NEKOBOLT_URL",			//20
		"https://www.turbosquid.com/",						//21
		"https://assetstore.unity.com/",					//22
	};

	/// <summary>
	/// Cleared again once the scene change starts, so NextScene runs once.
	/// </summary>
	bool m_exit;	//タイトルへ戻る途中

	protected override void Start() {
		base.Start();
		// Each visit opens with a half-second fade-in.
		BWIn( 0.5f );
	}

	protected override void Update() {
		base.Update();
		// The title loads only after the black-out has fully finished.
		if ( m_exit == true && IsBWOIEnd() == true ) {
			m_exit = false;
			NextScene( SCENE_NO.TITLE_SCENE_ID );
		}
	}

	//リンク（CREDIT_LINK_ID）
	public void OnLinkClick( int linkId ) {
		// linkId must be 0 to 22, the range of LINK_URL; any other value throws.
		Application.OpenURL( LINK_URL[linkId] );
	}

	//戻る
	public void OnBackClick() {
		// Ignored while a fade is still running or the scene is already leaving.
		if ( m_exit == false && IsBWOIEnd() == true ) {
			m_exit = true;
			BlackOut( 0.5f );
		}
	}
}
