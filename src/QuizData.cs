/*
 * Switches among the background views that are its children. Start collects their QuizBG
 * components, SetScene hands the scene to each view and shows the saved background, and the arrow
 * and back handlers look up the current view's neighbour numbers and ask the scene to change to
 * them.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuizData : MonoBehaviour {

	//BGのデータ
	private QuizBG[] m_bgList = null;

	//親スクリプト
	protected GameMainScene m_scene = null;

	//今の背景番号
	private int m_bgNo;

	void OnDestroy() {
		m_scene = null;
		m_bgList = null;
	}

	//シーン設定（ゲームメインシーンのStart処理で呼ばれる）
	public void SetScene( GameMainScene scene ) {
		m_scene = scene;

		// m_bgList is built in Start, so this must run after Start.
		for ( int i = 0; i < m_bgList.Length; i++ ) {
			m_bgList[i].SetScene( scene );
		}

		//背景設定
		ChangeBG( GlobalData.GetBgNo() );
	}

	//BGリストの取得
	void Start () {
		m_bgList = new QuizBG[transform.childCount];
		for ( int i = 0; i < transform.childCount; i++ ) {
			m_bgList[i] = transform.GetChild( i ).GetComponent<QuizBG>();
		}
	}

	//左右ボタン押した
	public void OnLRButtonClick( bool left ) {
		int nextId;
		if ( left ) {
			// Background numbers are 1-based, so number n is child n - 1. A neighbour number of 0
			// or less means there is none, and nothing happens.
			nextId = m_bgList[m_bgNo-1].GetLeftBgNo();
		} else {
			nextId = m_bgList[m_bgNo-1].GetRightBgNo();
		}
		if ( nextId > 0 ) {
			m_scene.SEPlay( GLOBAL_DATA_DEFINE.GLOBAL_SE_CURSOR_NO );
			m_scene.ChangeBG( nextId );
		}
	}

	//戻るボタン押した
	public void OnBackButtonClick() {
		int nextId = m_bgList[m_bgNo-1].GetBackBgNo();
		if ( nextId > 0 ) {
			m_scene.SEPlay( GLOBAL_DATA_DEFINE.GLOBAL_SE_CURSOR_NO );
			m_scene.ChangeBG( nextId );
		}
	}

	//背景変更
	public void ChangeBG( int no ) {
		//ループ中のSEを停止
		m_scene.SeAllLoopStop();

		//表示をNoに
		m_scene.SetInfoText( 0 );

		//BGを設定
		m_bgNo = no;
		for ( int i = 0; i < m_bgList.Length; i++ ) {
			// ChangeBG(3) activates child index 2 and hides every other child; the scene's arrow
			// and back buttons are enabled only where that view has a neighbour above 0.
			if ( i != no-1 ) {
				m_bgList[i].gameObject.SetActive( false );
			} else {
				m_bgList[i].StartDraw();
				m_bgList[i].gameObject.SetActive( true );

				//両隣の部屋がない場合は左右ボタンを押せないようにしておく
				int nextId = m_bgList[i].GetLeftBgNo();
				m_scene.SetLeftButtonActive( (nextId > 0) );
				nextId = m_bgList[i].GetRightBgNo();
				m_scene.SetRightButtonActive( (nextId > 0) );
				nextId = m_bgList[i].GetBackBgNo();
				m_scene.SetBackButtonActive( (nextId > 0) );
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
