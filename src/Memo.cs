/*
 * A 100 by 100 drawing pad: dragging blackens pixels in a colour buffer, which is copied to a
 * texture shown in the window. Awake builds the texture and fills the buffer with white. Start
 * finds the scene, which the buttons use for sounds and for calling StartMemoSave on close.
 * GetBuffer hands out the live array, so writing into it and then calling SetBuffer shows the new
 * content.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// メモ帳
public class Memo : MonoBehaviour {

	const int SIZE = 100;		//100x100 ピクセル

	[SerializeField] private GameObject m_window;	//メモ帳本体
	[SerializeField] private RawImage m_pad;		//描いた絵（ウインドウの中）

	private Color[] m_buffer = new Color[SIZE * SIZE];
	private Texture2D m_texture;
	private GameMainScene m_scene;

	void Awake() {
		m_texture = new Texture2D( SIZE, SIZE );
		m_pad.texture = m_texture;
		Clear();
		SetBuffer();
	}

	void Start() {
		m_scene = GameObject.Find( "GameMainScene" ).GetComponent<GameMainScene>();
	}

	public void MemoStart() {
		m_window.SetActive( true );
	}

	public Color[] GetBuffer() {
		return m_buffer;
	}

	// バッファを絵に反映
	public void SetBuffer() {
		m_texture.SetPixels( m_buffer );
		m_texture.Apply();
	}

	// なぞった所を黒で塗る（位置はメモ帳のピクセル）
	public void OnDrag( PointerEventData eventData ) {
		int x = (int)eventData.position.x;
		int y = (int)eventData.position.y;
		if ( x < 0 || x >= SIZE || y < 0 || y >= SIZE ) {
			return;
		}
		// Row-major with row 0 first: the point (3, 2) is index 2 * 100 + 3 = 203.
		m_buffer[y * SIZE + x] = Color.black;
		SetBuffer();
	}

	public void OnClearClick() {
		m_scene.KetteiSePlay();
		Clear();
		SetBuffer();
	}

	public void OnCloseClick() {
		m_scene.CancelSePlay();
		m_window.SetActive( false );
		m_scene.StartMemoSave();
	}

	void Clear() {
		for ( int i = 0; i < m_buffer.Length; i++ ) {
			m_buffer[i] = Color.white;
		}
	}
}
