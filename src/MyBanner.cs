//-------------------------------------------------
//マイバナー（自社宣伝バナー：サーバーがないので仮の画像を出し入れするだけ）
//-------------------------------------------------
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only shows or hides one image. IsSuccess turns true on the first BannerStart and stays true;
/// IsStop is false from BannerStart until BannerStop.
/// </summary>
public class MyBanner : MonoBehaviour {

	[SerializeField] private Image m_banner;	//バナー画像（最初は非表示）

	/// <summary>
	/// Starts true: the banner counts as stopped until BannerStart.
	/// </summary>
	bool m_stop = true;
	bool m_success;

	//基準の画面サイズ（仮の画像は位置を合わせないので使わない）
	public void InitPos( int width, int height ) {
	}
	public void BannerStart( string htmlId, bool show ) {
		m_banner.gameObject.SetActive( show );
		m_stop = false;
		m_success = true;
	}
	public void BannerStop() {
		m_banner.gameObject.SetActive( false );
		m_stop = true;
	}
	public bool IsStop() {
		return m_stop;
	}
	public bool IsSuccess() {
		return m_success;
	}
}
