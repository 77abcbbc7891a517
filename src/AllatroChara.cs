//-------------------------------------------------
//キャラ表示クラス
//-------------------------------------------------
using UnityEngine;
using UnityEngine.UI;

public class AllatroChara : AliScriptChara {

	public Image m_image;		//キャラの絵
	float m_from;
	float m_to;
	float m_time;
	float m_timer;
	bool m_fade;

	public void SetVisible( bool visible ) {
		// Cancels any running fade, so the alpha set here is final.
		m_fade = false;
		SetImageAlpha( visible ? 1.0f : 0.0f );
	}
	//seconds 秒で alpha へ
	public void SetAlpha( float alpha, float seconds ) {
		// Starts from the current alpha, so a new fade picks up where an interrupted one stopped.
		m_from = m_image.color.a;
		m_to = alpha;
		m_time = seconds;
		m_timer = 0;
		m_fade = true;
	}

	void Update() {
		if ( m_fade == false ) {
			return;
		}
		m_timer += Time.deltaTime;
		if ( m_timer < m_time ) {
			// Linear: from 0 to 1 over 0.5 s, at 0.25 s the alpha is 0.5.
			SetImageAlpha( m_from + ( m_to - m_from ) * m_timer / m_time );
		} else {
			// With zero seconds the target alpha is set on the first Update.
			SetImageAlpha( m_to );
			m_fade = false;
		}
	}

	void SetImageAlpha( float alpha ) {
		Color color = m_image.color;
		color.a = alpha;
		m_image.color = color;
	}
}
