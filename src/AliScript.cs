//-------------------------------------------------
//スクリプト再生クラス
//-------------------------------------------------
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//スクリプトから呼ばれる関数 (setData = コマンドの引数 int[], scliptData = SetFunction で渡したデータ)
public delegate int AliScriptFunc( object setData, object scliptData );

// Plays "advN" (one command a line: the number then its int arguments, separated by spaces;
// blank lines and text after '#' are ignored) with the messages of "textN" (one a line,
// numbered from 0). Jumps count commands from 0, not file lines.
public class AliScript : MonoBehaviour {

	public enum ADV_CONDITON {
		ADV_CONDITION_EQ,
		ADV_CONDITION_NOT_EQ,
		ADV_CONDITION_ABOVE,
		ADV_CONDITION_ABOVE_EQ,
		ADV_CONDITION_BELOW,
		ADV_CONDITION_BELOW_EQ,
	}
	public class ConditonFuncData {
		public int f, n, c;
	}

	//組み込みコマンド (0..9)
	const int ADV_END = 0;			// 0: end of the script
	const int ADV_MESSAGE = 1;		// 1 n: show message n of the text, wait for TouchFunc
	const int ADV_BG = 2;			// 2 node on: show (on 1) or hide (on 0) the background node (100+)
	const int ADV_FADE = 3;			// 3 type ms: fade (type 0 In, 1 BlackOut, 2 WhiteOut) and wait for its end

	//状態
	const int MODE_RUN = 0;
	const int MODE_MESSAGE = 1;
	const int MODE_FADE = 2;

	public Text m_messageText;		//メッセージ

	Dictionary<int, AliScriptFunc> m_func = new Dictionary<int, AliScriptFunc>();
	Dictionary<int, object> m_funcData = new Dictionary<int, object>();
	Dictionary<int, AliScriptChara> m_chara = new Dictionary<int, AliScriptChara>();
	Dictionary<int, GameObject> m_bgNode = new Dictionary<int, GameObject>();
	AliScriptFunc m_seFunc;
	BOMatScript m_bo;

	List<int> m_command = new List<int>();
	List<int[]> m_args = new List<int[]>();
	string[] m_text;
	bool m_load;
	bool m_stop = true;
	int m_index;
	int m_mode;

	public void SetFunction( AliScriptFunc func, int no, object data ) {
		m_func[no] = func;
		m_funcData[no] = data;
	}
	public void SetSeFunc( AliScriptFunc func ) {
		m_seFunc = func;
	}
	public void SetBwoiNode( BOMatScript bo ) {
		m_bo = bo;
	}
	public void SetCharaData( int no, GameObject obj ) {
		m_chara[no] = obj.GetComponent<AliScriptChara>();
	}
	public AliScriptChara GetCharaData( int no ) {
		return m_chara[no];
	}
	//キャラを一番手前へ
	public void ChangeCharaOrder( int no ) {
		m_chara[no].transform.SetAsLastSibling();
	}
	public void SetBgNode( int no, GameObject obj ) {
		m_bgNode[no] = obj;
	}

	//スクリプト読み込み
	public void SetScript( string adv, string text, object option ) {
		m_command.Clear();
		m_args.Clear();
		foreach ( string src in Resources.Load<TextAsset>( adv ).text.Split( '\n' ) ) {
			string line = src;
			int comment = line.IndexOf( '#' );
			if ( comment >= 0 ) {
				line = line.Substring( 0, comment );
			}
			string[] words = line.Split( new char[]{ ' ', '\t', '\r' }, System.StringSplitOptions.RemoveEmptyEntries );
			if ( words.Length == 0 ) {
				continue;
			}
			int[] args = new int[words.Length - 1];
			for ( int i = 0; i < args.Length; i++ ) {
				args[i] = int.Parse( words[i + 1] );
			}
			m_command.Add( int.Parse( words[0] ) );
			m_args.Add( args );
		}
		m_text = Resources.Load<TextAsset>( text ).text.Replace( "\r", "" ).Split( '\n' );
		m_load = true;
	}
	public bool IsScriptLoad() {
		return m_load;
	}
	public void StartScript() {
		m_index = 0;
		m_mode = MODE_RUN;
		m_stop = false;
	}
	public bool IsStop() {
		return m_stop;
	}
	//タッチでメッセージ送り
	public void TouchFunc() {
		if ( m_stop == false && m_mode == MODE_MESSAGE ) {
			m_seFunc( new int[]{ 0, 0 }, this );
			m_mode = MODE_RUN;
			m_index++;
		}
	}

	void Update() {
		if ( m_stop == true ) {
			return;
		}
		if ( m_mode == MODE_FADE ) {
			if ( m_bo.IsEnd() == false ) {
				return;
			}
			m_mode = MODE_RUN;
			m_index++;
		}
		while ( m_stop == false && m_mode == MODE_RUN ) {
			if ( Exec() == false ) {
				break;
			}
		}
	}

	//1コマンド実行 (false = このフレームはここまで)
	bool Exec() {
		if ( m_index >= m_command.Count ) {
			End();
			return false;
		}
		int[] args = m_args[m_index];
		switch ( m_command[m_index] ) {
		case ADV_END:
			End();
			return false;
		case ADV_MESSAGE:
			m_messageText.text = m_text[args[0]];
			m_mode = MODE_MESSAGE;
			return false;
		case ADV_BG:
			m_bgNode[args[0]].SetActive( args[1] != 0 );
			m_index++;
			return true;
		case ADV_FADE:
			if ( args[0] == 0 ) {
				m_bo.In( args[1] / 1000.0f );
			} else if ( args[0] == 1 ) {
				m_bo.BlackOut( args[1] / 1000.0f );
			} else {
				m_bo.WhiteOut( args[1] / 1000.0f );
			}
			m_mode = MODE_FADE;
			return false;
		}
		int no = m_command[m_index];
		int flow = m_func[no]( args, m_funcData[no] );
		if ( flow == (int)ADV_SCRIPT_FLOW.ADV_SCRIPT_SUB_STOP ) {
			return false;
		}
		if ( flow >= 0 ) {
			m_index = flow;
		} else {
			m_index++;
		}
		return true;
	}

	void End() {
		m_stop = true;
		m_messageText.text = "";
	}
}
