//-------------------------------------------------
//タイトルシーン
//-------------------------------------------------
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Title screen driven by m_phase. Buttons are accepted only in BUTTON_WAIT after the fade has
/// ended; the scene then fades out and moves on, with a confirm step before a new game when
/// FLAG_ID_SCRIPT_001 is set.
/// </summary>
public class TitleScene : ParentScene {

	//メニューウインドウ
	[SerializeField] private Menu m_menu = null;

	//アニメ用
	public Animator m_titleAnim;

	//画面ステータス
	private enum TITLE_SCENE_PHASE {
		TITLE_SCENE_LOAD_WAIT_PHASE,
		TITLE_SCENE_BUTTON_WAIT_PHASE = 10,
		TITLE_SCENE_EXIT_BO_WAIT_PHASE = 100,
		TITLE_SCENE_RESET_CHECK_WAIT_PHASE = 200,
	};
	private TITLE_SCENE_PHASE m_phase;

	int m_btnNo;

	// Use this for initialization
	protected void Start () {
		base.Start();

		//文字コード書き込み
		SetText( "NewText", "ST_TITLE005" );
		SetText( "ContinueText", "ST_TITLE006" );
		SetText( "FormText", "ST_TITLE007" );
		SetText( "CreditText", "ST_TITLE003" );

		//タイトルでは終了ボタンは表示しない
		GameObject.Find( "ExitButton" ).SetActive( false );

		//タイトル開始位置
		m_phase = TITLE_SCENE_PHASE.TITLE_SCENE_LOAD_WAIT_PHASE + 1;
	}

	//読み込み終わった時
	public void OnTitleStart() {
		// Advances only from phase 0; Start moves straight to phase 1, after which this does
		// nothing.
		if ( m_phase == TITLE_SCENE_PHASE.TITLE_SCENE_LOAD_WAIT_PHASE ) {
			m_phase++;
		}
	}

	// Update is called once per frame
	protected void Update () {
		switch( m_phase ) {
			// Phase 1 runs once, on the first Update: it fades in, starts the title BGM if none is
			// playing, and triggers the animation and banners.
			case TITLE_SCENE_PHASE.TITLE_SCENE_LOAD_WAIT_PHASE + 1:
				SetLoadingVisible( false );
				if ( IsBGMPlay() == false ) {
					BGMPlay( (int)BGM_NO.BGM_TITLE );
				}
				BWIn( 0.5f );
				m_titleAnim.SetTrigger( "Start" );
				//広告開始
				this.BannerStart();
				this.MyBannerStart();

				//処理開始
				m_phase = TITLE_SCENE_PHASE.TITLE_SCENE_BUTTON_WAIT_PHASE;
				break;

			case TITLE_SCENE_PHASE.TITLE_SCENE_BUTTON_WAIT_PHASE:
				//ボタンウエイト
				break;


			case TITLE_SCENE_PHASE.TITLE_SCENE_RESET_CHECK_WAIT_PHASE:
				//ならしていいか確認
				int iResult	= this.GetWindowSelectButton();
				if ( iResult == 0 ) {		//はい
					// Clears progress but keeps the frame rate, then fades out toward the game
					// scene with m_btnNo still 0.
					GlobalData.ResetSaveData();

					//ゲームメインシーンへ強制遷移
					m_phase = TITLE_SCENE_PHASE.TITLE_SCENE_EXIT_BO_WAIT_PHASE;
					BlackOut( 0.5f );
				} else if ( iResult == 1 ) {	//いいえ
					m_phase = TITLE_SCENE_PHASE.TITLE_SCENE_BUTTON_WAIT_PHASE;
				}
				break;

			case TITLE_SCENE_PHASE.TITLE_SCENE_EXIT_BO_WAIT_PHASE:
				//終了
				if ( this.IsBWOIEnd() == true ) {

					this.BannerStop();
                    this.MyBannerStop();
					// 0 and 1 both open the game scene, and only the confirmed reset path clears
					// data first. Any other number, such as 3, only advances the phase.
					switch ( m_btnNo ) {
					case 0:		//新規ゲーム
                        NextScene( SCENE_NO.GAME_MAIN_SCENE_ID );
						break;
					case 1:		//続きから
						NextScene( SCENE_NO.GAME_MAIN_SCENE_ID );
						break;
					case 2:		//クレジット
						NextScene( SCENE_NO.CREDIT_SCENE_ID );
						break;
					case 4:		//終了
						Application.Quit ();
						break;
					}
					// Moves to phase 101, which no case handles, so Update stops acting while the
					// scene change proceeds.
					m_phase++;
				}
				break;
		}
	}

	//ボタンが押された時の処理
	public void ButtonClick( int buttonNo ) {
		if ( this.IsBWOIEnd() == true && m_phase == TITLE_SCENE_PHASE.TITLE_SCENE_BUTTON_WAIT_PHASE ) {
			SEPlay( GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO );
			m_btnNo = buttonNo;
			// A new game asks first only when this flag is set; otherwise every button fades out
			// directly.
			if ( buttonNo == 0 && GlobalData.IsFlag( GlobalData.FLAG_ID.FLAG_ID_SCRIPT_001 ) == true ) {	//新規でクリア済みになってたら確認をはさむ

				this.StartYNWindow( GlobalData.GetStringData( "ST_TITLE008" ) );
				m_phase = TITLE_SCENE_PHASE.TITLE_SCENE_RESET_CHECK_WAIT_PHASE;

			} else {
				m_phase = TITLE_SCENE_PHASE.TITLE_SCENE_EXIT_BO_WAIT_PHASE;
				BlackOut( 0.5f );
			}
		}
	}

	//メニュー押したとき
	public void MenuButtonClick() {
		SEPlay( GLOBAL_DATA_DEFINE.GLOBAL_SE_OK_NO );
		m_menu.MenuStart( this, false );
	}

	public void LRButtonClick( bool left ) {
	}

	public void OnFormClick() {
		//Googleフォーム呼び出し
		Application.OpenURL( "https://docs.google.com/forms/d/e/YOUR_FORM_ID/viewform?usp=sf_link" );
	}
}
