/*
 * Shows one item's picture in a window and closes it after a short delay. SetScene must come
 * before StartWindow, which takes the picture from the scene's item pictures. EndWindow only
 * starts a 0.2-second timer; Update hides the window and the picture when the timer runs out.
 * Pressing the picture of one air part while the other part is selected combines the two into the
 * air item.
 */
using UnityEngine;
using UnityEngine.UI;

// アイテム詳細ウインドウ
public class DetailWindow : MonoBehaviour {

	const float CLOSE_TIME = 0.2f;		//閉じるアニメの時間

	[SerializeField] private GameObject m_window;	//背景
	[SerializeField] private Image m_itemImage;		//アイテムの絵

	private GameMainScene m_scene;
	private System.Action m_closeSePlay;
	private int m_itemId;
	private float m_closeTimer;

	public void SetScene( GameMainScene scene ) {
		m_scene = scene;
	}

	public void SetCloseSePlayFunc( System.Action func ) {
		m_closeSePlay = func;
	}

	public void StartWindow( int itemId ) {
		m_itemId = itemId;
		// The item id indexes the scene's picture array, where 0 is no item and ids count from 1.
		m_itemImage.sprite = m_scene.m_itemSprite[itemId];
		// A zero timer cancels any close still running, so reopening during the close animation
		// keeps the window shown.
		m_closeTimer = 0;
		m_window.SetActive( true );
		m_itemImage.gameObject.SetActive( true );
	}

	public void EndWindow( bool se ) {
		if ( se ) {
			m_closeSePlay();
		}
		m_closeTimer = CLOSE_TIME;
	}

	public int GetItemId() {
		return m_itemId;
	}

	public bool IsCloseAnim() {
		return m_closeTimer > 0;
	}

	public bool IsDraw() {
		return m_window.activeSelf;
	}

	public bool IsOpen() {
		// While the close timer runs, the window is still drawn but no longer counts as open.
		return IsDraw() && !IsCloseAnim();
	}

	// 絵を押した：空気入れの部品を合体
	public void OnPictureClick() {
		GameMainScene.ITEM_ID select = m_scene.GetSelectItem();
		if ( ( m_itemId == (int)GameMainScene.ITEM_ID.ITEM_ID_AIR_PARTS1 && select == GameMainScene.ITEM_ID.ITEM_ID_AIR_PARTS2 ) ||
			( m_itemId == (int)GameMainScene.ITEM_ID.ITEM_ID_AIR_PARTS2 && select == GameMainScene.ITEM_ID.ITEM_ID_AIR_PARTS1 ) ) {
			// Both parts leave the list before the combined item is added. The flag and the save
			// come before the new window opens.
			m_scene.UnsetItemList( GameMainScene.ITEM_ID.ITEM_ID_AIR_PARTS1 );
			m_scene.UnsetItemList( GameMainScene.ITEM_ID.ITEM_ID_AIR_PARTS2 );
			m_scene.SetItemList( GameMainScene.ITEM_ID.ITEM_ID_AIR );
			GlobalData.SetFlag( GlobalData.FLAG_ID.FLAG_ID_AIR_PARTS_COMP );
			m_scene.StartGameSave();
			m_scene.KetteiSePlay();
			m_scene.StartDetailWindow( GameMainScene.ITEM_ID.ITEM_ID_AIR );
		}
	}

	void Update() {
		if ( m_closeTimer > 0 ) {
			// The timer counts down from CLOSE_TIME, so the window hides on the first frame that
			// takes it to zero or below.
			m_closeTimer -= Time.deltaTime;
			if ( m_closeTimer <= 0 ) {
				m_window.SetActive( false );
				m_itemImage.gameObject.SetActive( false );
			}
		}
	}
}
