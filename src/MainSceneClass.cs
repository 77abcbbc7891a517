//-------------------------------------------------
//メインシーンクラス（シーンをまたいで残る：BGM・SE・広告・ローディング）
//-------------------------------------------------
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

/// <summary>
/// Kept across scene loads by DontDestroyOnLoad. Awake puts one looping BGM source and
/// SE_CHANNEL_NUM SE sources on this object, so every sound call needs Awake to have run.
/// </summary>
public class MainSceneClass : MonoBehaviour {

	//SEのチャンネル数
	private const int SE_CHANNEL_NUM = 4;

	public AudioClip[] m_bgmClip;	//BGM番号順
	public AudioClip[] m_seClip;	//GLOBAL_DATA_DEFINE のSE番号順

	[SerializeField] private GameObject m_loading;	//ローディング表示
	[SerializeField] private Text m_debugText;		//デバッグテキスト

	AudioSource m_bgm;
	AudioSource[] m_se;
	/// <summary>
	/// -1 means no numbered BGM is playing. Only BGMPlay(int) and BGMFadePlay set a real number.
	/// </summary>
	int m_bgmNo = -1;
	float m_bgmVolume = 1.0f;

	//BGMフェード（m_fadeTime が 0 ならフェードなし）
	float m_fadeTime;
	/// <summary>
	/// Seconds since StartFade; Update divides it by m_fadeTime to get the fade rate.
	/// </summary>
	float m_fadeTimer;
	bool m_fadeOut;

	//広告
	BannerView m_banner;
	BannerView m_topBanner;
	InterstitialAd m_interstitial;
	bool m_adStop;
	bool m_adSuccess;

	void Awake() {
		DontDestroyOnLoad( gameObject );

		m_bgm = gameObject.AddComponent<AudioSource>();
		m_bgm.loop = true;
		m_se = new AudioSource[SE_CHANNEL_NUM];
		for ( int i = 0; i < SE_CHANNEL_NUM; i++ ) {
			m_se[i] = gameObject.AddComponent<AudioSource>();
		}
	}

	void Update() {
		if ( m_fadeTime > 0 ) {
			m_fadeTimer += Time.deltaTime;
			// With a 2 second fade, after 0.5 s the rate is 0.25. A fade-in then gives 0.25 of
			// m_bgmVolume and a fade-out gives 0.75.
			float rate = m_fadeTimer / m_fadeTime;
			if ( rate >= 1.0f ) {
				// Clamping ends the fade at full or zero volume. A fade-out also stops the BGM
				// here, so IsBGMPlay turns false only once the fade is over.
				rate = 1.0f;
				m_fadeTime = 0;
				if ( m_fadeOut ) {
					m_bgm.Stop();
				}
			}
			m_bgm.volume = m_bgmVolume * ( m_fadeOut ? 1.0f - rate : rate );
		}
	}

	//シーン切り替え
	public void NextScene( string sceneName ) {
		SceneManager.LoadScene( sceneName );
	}
	public void SetLoadingVisible( bool visible ) {
		m_loading.SetActive( visible );
	}
	public void SetDebugText( string text ) {
		m_debugText.text = text;
	}

	//BGM
	public bool IsBGMPlay() {
		return m_bgm.isPlaying;
	}
	public int GetBgmNo() {
		return m_bgmNo;
	}
	public void BGMPlay( int no ) {
		BGMPlay( m_bgmClip[no] );
		// Set after the call, because the clip overload resets the number to -1.
		m_bgmNo = no;
	}
	public void BGMPlay( AudioClip clip ) {
		// Starting a track cancels any running fade, so a half-done fade-out is dropped and the
		// volume goes back to m_bgmVolume.
		m_fadeTime = 0;
		m_bgmNo = -1;
		m_bgm.clip = clip;
		m_bgm.volume = m_bgmVolume;
		m_bgm.Play();
	}
	public void BGMStop() {
		m_fadeTime = 0;
		m_bgmNo = -1;
		m_bgm.Stop();
	}
	public void BGMPause( bool pause ) {
		if ( pause ) {
			m_bgm.Pause();
		} else {
			m_bgm.UnPause();
		}
	}
	public void SetBGMVolume( float vol ) {
		m_bgmVolume = vol;
		// Sets the base volume too, so a running fade scales from the new value on the next
		// Update.
		m_bgm.volume = vol;
	}
	//0 から音量を上げながら再生
	public void BGMFadePlay( int no, float timer ) {
		BGMPlay( no );
		// BGMPlay had set full volume; zero until the fade's first Update raises it.
		m_bgm.volume = 0;
		StartFade( timer, false );
	}
	//音量を下げて止める
	public void BGMFadeStop( float timer ) {
		// The number is cleared at once, although the clip keeps sounding until the fade ends.
		m_bgmNo = -1;
		StartFade( timer, true );
	}
	void StartFade( float timer, bool fadeOut ) {
		m_fadeTime = timer;
		m_fadeTimer = 0;
		m_fadeOut = fadeOut;
	}

	//SE（チャンネル番号で見る）
	public bool IsSePlay( int channel ) {
		return m_se[channel].isPlaying;
	}
	//全チャンネル再生中（空きなし）
	public bool IsAllSePlay() {
		// True only when GetSeNo finds no free channel.
		return GetSeNo() < 0;
	}
	//空いているチャンネル番号（なければ -1）
	public int GetSeNo() {
		for ( int i = 0; i < SE_CHANNEL_NUM; i++ ) {
			// Takes the lowest free channel, so channel 0 is tried first.
			if ( m_se[i].isPlaying == false ) {
				return i;
			}
		}
		return -1;
	}
	/// <summary>
	/// The explicit channel overloads play even on a busy channel, cutting off whatever it was
	/// playing.
	/// </summary>
	public void SEPlay( int channel, AudioClip clip ) {
		PlaySe( channel, clip, false );
	}
	public void SEPlay( int channel, int seNo ) {
		PlaySe( channel, m_seClip[seNo], false );
	}
	public bool SEPlay( AudioClip clip ) {
		return PlayFreeSe( clip, false );
	}
	public bool SEPlay( int seNo ) {
		return SEPlay( seNo, false );
	}
	public bool SEPlay( int seNo, bool loop ) {
		return PlayFreeSe( m_seClip[seNo], loop );
	}
	/// <summary>
	/// With all channels busy the sound is dropped and false is returned.
	/// </summary>
	bool PlayFreeSe( AudioClip clip, bool loop ) {
		int channel = GetSeNo();
		if ( channel < 0 ) {
			return false;
		}
		PlaySe( channel, clip, loop );
		return true;
	}
	void PlaySe( int channel, AudioClip clip, bool loop ) {
		m_se[channel].clip = clip;
		m_se[channel].loop = loop;
		m_se[channel].Play();
	}
	//ループ中のSEを止める
	public void SeAllLoopStop() {
		foreach ( AudioSource se in m_se ) {
			// Only looping sources are stopped, so one-shot sounds play to their end.
			if ( se.loop ) {
				se.Stop();
				se.loop = false;
			}
		}
	}
	public void SetSEVolume( float vol ) {
		foreach ( AudioSource se in m_se ) {
			se.volume = vol;
		}
	}

	//広告（iOS / Unity Ads の設定はここでは使わない）
	public void AdInit( bool adOn, string iosAppId, string unityAppId, string unityAppKey, string iosSub1, string iosSub2,
						bool unitySub1, bool unitySub2, string androidAppId, string androidBanner, string androidInterstitial ) {
		// Must run before any banner or interstitial call, since it creates those objects. Both
		// banners use the same unit id: one at the bottom, one at the top.
		MobileAds.Initialize( androidAppId );
		m_banner = new BannerView( androidBanner, (int)AdPosition.Bottom );
		m_topBanner = new BannerView( androidBanner, (int)AdPosition.Top );
		m_interstitial = new InterstitialAd( androidInterstitial );
	}
	public void BannerStart() {
		m_banner.Show();
	}
	public void TopBannerStart() {
		m_topBanner.Show();
	}
	public void BannerStop() {
		m_banner.Hide();
		m_topBanner.Hide();
	}
	//インタースティシャル（出せる広告がなければすぐ終わる）
	public void StartAd() {
		// Readiness is checked right after Load, so an ad that is not ready at that moment is not
		// shown.
		m_interstitial.Load();
		m_adSuccess = m_interstitial.IsLoaded();
		if ( m_adSuccess ) {
			m_interstitial.Show();
		}
		// Set whether or not an ad was shown, so a caller polling IsStopAd can go on at once.
		// IsSuccessAd tells which case happened.
		m_adStop = true;
	}
	public bool IsStopAd() {
		return m_adStop;
	}
	public bool IsSuccessAd() {
		return m_adSuccess;
	}
}
