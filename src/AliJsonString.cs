/*
 * Holds a string table loaded from a JSON resource as two parallel arrays, where text[i] is the
 * string for id[i], and looks strings up by id.
 */
using UnityEngine;

public delegate bool AliJsonStringIndexCheck(string[] stringId, string[] stringData, int i);

//文字列テーブル（idとtextの配列が同じ順に並ぶJSON）
[System.Serializable]
public class AliJsonString {
	public string[] id;
	public string[] text;

	/// <summary>
	/// name must be a TextAsset path under a Resources folder; JsonUtility fills the id and text
	/// arrays from JSON fields of the same names.
	/// </summary>
	public static AliJsonString Load( string name ) {
		TextAsset asset = Resources.Load<TextAsset>( name );
		return JsonUtility.FromJson<AliJsonString>( asset.text );
	}

	//checkが通る最初の位置（無ければ-1）
	public int FindIndex( AliJsonStringIndexCheck check ) {
		for ( int i = 0; i < id.Length; i++ ) {
			if ( check( id, text, i ) ) {
				return i;
			}
		}
		return -1;
	}

	public string GetString( string key ) {
		// Linear scan in which, with duplicate ids, the first one wins, and an unknown key yields
		// an empty string.
		int i = FindIndex( ( stringId, stringData, n ) => stringId[n] == key );
		if ( i < 0 ) {
			return string.Empty;
		}
		return text[i];
	}
}
