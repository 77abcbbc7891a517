//-------------------------------------------------
//暗転クラス（フェード用Imageのアルファを変える）
//-------------------------------------------------
using UnityEngine;
using UnityEngine.UI;

public class BOMatScript : MonoBehaviour {

	[SerializeField] private Image m_image;	//画面全体を覆うフェード用

	float m_time;
	float m_timer;
	float m_from;
	float m_to;
	/// <summary>
	/// True at start, so IsEnd reports idle before any fade has begun.
	/// </summary>
	bool m_end = true;

	//明ける（今の色のまま 1 → 0）
	public void In( float timer ) {
		// In keeps the color of the last fade and only lowers its alpha from 1 to 0.
		StartFade( m_image.color, 1, 0, timer );
	}
	//黒へ（0 → 1）
	public void BlackOut( float timer ) {
		StartFade( Color.black, 0, 1, timer );
	}
	//白へ（0 → 1）
	public void WhiteOut( float timer ) {
		StartFade( Color.white, 0, 1, timer );
	}
	public bool IsEnd() {
		return m_end;
	}

	void StartFade( Color color, float from, float to, float timer ) {
		// The alpha jumps to the start value at once, before the first Update.
		m_image.color = new Color( color.r, color.g, color.b, from );
		m_from = from;
		m_to = to;
		m_time = timer;
		m_timer = 0;
		m_end = false;
	}

	void Update() {
		if ( m_end ) {
			return;
		}
		m_timer += Time.deltaTime;
		// Example: over 0.5 s, after 0.25 s the rate is 0.5; a 0.5 → 1 fade would then be at 0.75.
		float rate = m_timer / m_time;
		if ( rate >= 1.0f ) {
			// Clamped, so the last frame lands exactly on the target alpha and marks the fade as
			// ended.
			rate = 1.0f;
			m_end = true;
		}
		Color color = m_image.color;
		m_image.color = new Color( color.r, color.g, color.b, m_from + ( m_to - m_from ) * rate );
	}
}
