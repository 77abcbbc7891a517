/*
 * Hides the card item once its flag is set. After clear, the first click takes the card: it sets
 * the flag, hides the item, adds to the card count, opens the card's detail window and saves.
 * Before clear, or once the card is taken, clicks do nothing.
 */
using UnityEngine;

public class BG011 : QuizBG {

	public GameObject m_Item;

	public BG011()
	{
	}

	override public void StartDraw()
	{
		base.StartDraw();
		m_Item.SetActive(!GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG011_ITEM));
	}

	public void OnClick()
	{
		if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_CLEAR))
		{
			if (GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG011_ITEM) == false)
			{
				// いれる
				GlobalData.SetFlag(GlobalData.FLAG_ID.FLAG_ID_BG011_ITEM);
				m_Item.SetActive(false);
				m_scene.AddCardNum();
				m_scene.StartDetailWindow(GameMainScene.ITEM_ID.ITEM_ID_CARD);
				StartSaveData();
			}
			else
			{
				return;
			}
		}
		else
		{
			return;
		}
		m_scene.KetteiSePlay();
	}

}
