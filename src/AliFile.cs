//ファイルアクセス（Application.persistentDataPathの下）
using System.IO;
using UnityEngine;

public class AliFile {
	private byte[] m_data;
	private bool m_end;

	public void LoadFileData( string fileName ) {
		string path = Path.Combine( Application.persistentDataPath, fileName );
		// A missing file leaves the data null, not empty.
		m_data = File.Exists( path ) ? File.ReadAllBytes( path ) : null;
		m_end = true;
	}

	public void SaveFileData( string fileName, byte[] data ) {
		// Creating a directory that already exists is harmless.
		Directory.CreateDirectory( Application.persistentDataPath );
		File.WriteAllBytes( Path.Combine( Application.persistentDataPath, fileName ), data );
		m_end = true;
	}

	public bool IsEnd() {
		// True after either call; both are synchronous and nothing resets it.
		return m_end;
	}

	//ファイルが無い時はnull
	public byte[] GetData() {
		return m_data;
	}
}
