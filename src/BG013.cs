/*
 * Shows the light object only when the BG060 switch flag is set, checked on each StartDraw.
 */
using UnityEngine;

public class BG013 : QuizBG {

	public GameObject m_light;

	public BG013()
	{
	}

	override public void StartDraw()
	{
		base.StartDraw();
		m_light.SetActive(GlobalData.IsFlag(GlobalData.FLAG_ID.FLAG_ID_BG060_SWITCH_ON));
	}

}
