/*
 * Runs a confirm window with zero, one or two buttons. StartWindow fills in the text and shows
 * only the needed buttons; a click records the button index, plays a sound through the delegate
 * given to SetSePlay and hides the window. Callers poll GetWindowSelectButton, which stays -1
 * until a button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public delegate void PurposeWindowSePlay( int no );

//-------------------------------------------------
//確認ウインドウ（ボタン 0〜2 個）
//-------------------------------------------------
public class PurposeWindow : MonoBehaviour {

	[SerializeField] private GameObject m_window;	//ウインドウ本体（閉じている間は非表示）
	[SerializeField] private Text m_text;
	[SerializeField] private GameObject m_yesButton;	//ボタン 0
	[SerializeField] private GameObject m_noButton;	//ボタン 1
	[SerializeField] private Text m_yesText;
	[SerializeField] private Text m_noText;

	PurposeWindowSePlay m_sePlay;
	int m_buttonNum;
	int m_select = -1;	//押されたボタン（-1 = まだ）

	public void SetSePlay( PurposeWindowSePlay sePlay ) {
		m_sePlay = sePlay;
	}

	public void StartWindow( string text, int buttonNum, string[] buttonText ) {
		m_select = -1;
		m_buttonNum = buttonNum;
		m_text.text = text;
		m_yesButton.SetActive( buttonNum >= 1 );
		m_noButton.SetActive( buttonNum >= 2 );
		// buttonText must hold at least buttonNum entries.
		if ( buttonNum >= 1 ) {
			m_yesText.text = buttonText[0];
		}
		if ( buttonNum >= 2 ) {
			m_noText.text = buttonText[1];
		}
		m_window.SetActive( true );
	}

	public int GetWindowSelectButton() {
		return m_select;
	}

	//ボタン（0 = はい、1 = いいえ）
	public void OnButtonClick( int no ) {
		m_select = no;
		// SetSePlay must have been called before any click.
		m_sePlay( no );
		m_window.SetActive( false );
	}

	//ボタンなしのときはタップで閉じる
	public void OnWindowClick() {
		// Closing by tap leaves the selection at -1, so anything polling for 0 or 1 keeps waiting.
		if ( m_buttonNum == 0 ) {
			m_window.SetActive( false );
		}
	}
}
