/*
 * One background view of the game. It knows the background numbers to its left, right and back,
 * and gathers the ItemMainObject components under its child named Item so it can pass the scene to
 * them and restart their drawing when the view is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuizBG : MonoBehaviour {

	//左のBG
	[SerializeField]
	private int m_leftBg;

	//右のBG
	[SerializeField]
	private int m_rightBg;

	//後ろのBG
	[SerializeField]
	private int m_backBg;

	//アイテムデータ
	private ItemMainObject[] m_itemData = null;

	//親スクリプト
	protected GameMainScene m_scene = null;

	public void SetScene( GameMainScene scene ) {
		m_scene = scene;

		//配置物データ
		SetItemData();
		// SetScene can run before Start, so it builds the item list itself first.
		for ( int i = 0; i < m_itemData.Length; i++ ) {
			m_itemData[i].SetScene( m_scene );
		}
	}

	//データセーブ
	protected void StartSaveData() {
		m_scene.StartGameSave();
	}

	// Use this for initialization
	public void Start () {
		SetItemData();
	}

	//アイテムデータの取得
	protected void SetItemData () {
		//配置アイテムを探索
		if ( m_itemData == null ) {
			// Only the first call scans and later calls reuse the array; with no Item child the
			// list is empty, so the loops do nothing.
			Transform children = transform.Find( "Item" );
			if ( children == null ) {
				m_itemData = new ItemMainObject[0];			//アイテムが取得出来ない時
			} else {
				m_itemData = new ItemMainObject[children.childCount]; //アイテムが取得できましたか

				for ( int i = 0; i < m_itemData.Length; i++ ) {
					m_itemData[i] = children.GetChild( i ).GetComponent<ItemMainObject>();
				}
			}
		}
	}

	//BGCHange処理開始
	public virtual void StartDraw() {
		//配置アイテムを探索
		SetItemData();

		for ( int i = 0; i < m_itemData.Length; i++ ) {
			m_itemData[i].StartDraw();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//左のBG番号
	public int GetLeftBgNo() {
		return m_leftBg;
	}
	//右のBG番号
	public int GetRightBgNo() {
		return m_rightBg;
	}
	//下のBG番号
	public int GetBackBgNo() {
		return m_backBg;
	}

	//オブジェクト表示
	protected void SetDrawObject( GameObject obj ) {
		// Besides activating the object, this forces its Image alpha to 1 so a faded-out object
		// shows fully.
		obj.SetActive( true );
		Image image = obj.GetComponent<Image>();
		if ( image != null ) {
			Color setColor = image.color;
			setColor.a = 1;
			image.color = setColor;
		}
	}
}
