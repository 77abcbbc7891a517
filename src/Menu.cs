/*
 * One menu window serves both the title scene and the play scene. MenuStart records the scene and
 * whether play is on, and shows the title and answer buttons only in play. The title, answer and
 * in-play save paths cast the scene to GameMainScene, so they depend on m_inGame or on those
 * buttons being visible. InfoStart opens only the how-to window. Closing hides all three windows.
 */
using UnityEngine;

// メニュー（タイトルとゲーム中）
public class Menu : MonoBehaviour {

	[SerializeField] private GameObject m_window;		//メニュー本体
	[SerializeField] private GameObject m_titleButton;	//タイトルへ（ゲーム中のみ）
	[SerializeField] private GameObject m_answerButton;	//攻略（ゲーム中のみ）
	[SerializeField] private GameObject m_answerWindow;	//攻略の一覧
	[SerializeField] private GameObject m_infoWindow;	//遊び方

	private ParentScene m_scene;
	private bool m_inGame;

	public void MenuStart( ParentScene scene, bool inGame ) {
		m_scene = scene;
		m_inGame = inGame;
		m_titleButton.SetActive( inGame );
		m_answerButton.SetActive( inGame );
		m_window.SetActive( true );
	}

	// オープニングの後の遊び方
	public void InfoStart( GameMainScene gameScene ) {
		m_scene = gameScene;
		m_inGame = true;
		m_infoWindow.SetActive( true );
	}

	public void OnCloseClick() {
		m_scene.CancelSePlay();
		m_window.SetActive( false );
		m_answerWindow.SetActive( false );
		m_infoWindow.SetActive( false );
	}

	public void OnTitleClick() {
		( (GameMainScene)m_scene ).ToTitle();
	}

	public void OnAnswerClick() {
		m_scene.KetteiSePlay();
		m_window.SetActive( false );
		m_answerWindow.SetActive( true );
		// クリア後の一覧（Answer2）には位置合わせがない
		if ( !GlobalData.IsFlag( GlobalData.FLAG_ID.FLAG_ID_CLEAR ) ) {
			( (GameMainScene)m_scene ).AnswerStart();
		}
	}

	// fps: GAME_FPS の番号（0 = 60, 1 = 30）
	public void OnFpsClick( int fps ) {
		m_scene.KetteiSePlay();
		m_scene.SetFps( fps );
		// m_inGame picks the save: the play scene's StartGameSave, otherwise the base scene's
		// StartSaveData.
		if ( m_inGame ) {
			( (GameMainScene)m_scene ).StartGameSave();
		} else {
			m_scene.StartSaveData();
		}
	}
}
