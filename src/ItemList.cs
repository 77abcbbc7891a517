/*
 * Keeps the held item ids in the order they were added, shows them in slot images and tracks one
 * selected id, with 0 meaning nothing is selected. Adding and deleting redraw the slots. A slot
 * click selects, opens the scene's detail window for the item already selected, or clears the
 * selection on an empty slot. SetScene must run first, since clicks and Draw read the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 所持アイテム一覧
public class ItemList : MonoBehaviour {

	[SerializeField] private Image[] m_slotImage;		//スロットの絵（空きは非表示）
	[SerializeField] private GameObject m_selectFrame;	//選択中の表示

	private List<int> m_items = new List<int>();
	private int m_selectId;
	private GameMainScene m_scene;

	public void SetScene( GameMainScene scene ) {
		m_scene = scene;
	}

	public void AddItemList( int id ) {
		// 盤面再構築で同じアイテム（リモコン）が二度来ることがある
		if ( m_items.Contains( id ) ) {
			return;
		}
		m_items.Add( id );
		Draw();
	}

	public void DeleteItemList( int id ) {
		m_items.Remove( id );
		if ( m_selectId == id ) {
			m_selectId = 0;
		}
		Draw();
	}

	public int GetSelectId() {
		return m_selectId;
	}

	// スロットを押した：選択、選択中をもう一度押すと詳細
	public void OnSlotClick( int slot ) {
		// A slot past the last item clears the selection; for example, slot 3 with two items held.
		if ( slot >= m_items.Count ) {
			m_selectId = 0;
		} else if ( m_items[slot] == m_selectId ) {
			m_scene.StartDetailWindow( (GameMainScene.ITEM_ID)m_selectId );
		} else {
			m_selectId = m_items[slot];
		}
		m_scene.KetteiSePlay();
		Draw();
	}

	void Draw() {
		for ( int i = 0; i < m_slotImage.Length; i++ ) {
			if ( i < m_items.Count ) {
				m_slotImage[i].sprite = m_scene.m_itemSprite[m_items[i]];
			}
			// Slots past the item count keep their old sprite but are hidden.
			m_slotImage[i].gameObject.SetActive( i < m_items.Count );
		}
		m_selectFrame.SetActive( m_selectId != 0 );
	}
}
