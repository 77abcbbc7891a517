//セーブデータ
//フラグ1バイトずつ（0か1）、背景番号、フレームレートの順に並ぶ
public class SaveData {
	private const int BG_MAX = 70;		//BG001～BG070
	/// <summary>
	/// One byte per flag, then one for the background and one for fps.
	/// </summary>
	private const int DATA_SIZE = GLOBAL_DATA_CONST.FLAG_MAX + 2;

	public bool[] m_flag = new bool[GLOBAL_DATA_CONST.FLAG_MAX];
	public int m_bgNo = 2;		//新規ゲームは背景2から
	public int m_fps;

	public byte[] SaveDataToByte() {
		byte[] data = new byte[DATA_SIZE];
		for ( int i = 0; i < m_flag.Length; i++ ) {
			data[i] = (byte)( m_flag[i] ? 1 : 0 );
		}
		// The background and fps each get one byte, so values above 255 would be cut by the cast.
		data[GLOBAL_DATA_CONST.FLAG_MAX] = (byte)m_bgNo;
		data[GLOBAL_DATA_CONST.FLAG_MAX + 1] = (byte)m_fps;
		return data;
	}

	//壊れたデータはnull
	public static SaveData SaveDataFromByte( byte[] data ) {
		// Any of these gives null: a wrong length, a flag byte other than 0 or 1, a background
		// outside 1 to 70 (a byte of 0 or 71 fails), or an fps at or past GAME_FPS_ONLY_AD.
		if ( data.Length != DATA_SIZE ) {
			return null;
		}
		SaveData saveData = new SaveData();
		for ( int i = 0; i < saveData.m_flag.Length; i++ ) {
			if ( data[i] > 1 ) {
				return null;
			}
			saveData.m_flag[i] = data[i] == 1;
		}
		saveData.m_bgNo = data[GLOBAL_DATA_CONST.FLAG_MAX];
		saveData.m_fps = data[GLOBAL_DATA_CONST.FLAG_MAX + 1];
		if ( saveData.m_bgNo < 1 || saveData.m_bgNo > BG_MAX || saveData.m_fps >= (int)GAME_FPS.GAME_FPS_ONLY_AD ) {
			return null;
		}
		return saveData;
	}
}
