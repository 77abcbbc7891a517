// The scene data of the play screen's 70 room views (BG001…BG070 under QuizData): their links and
// what each room's serialized fields hold.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Rooms {
	const int ROOM_MAX = 70;
	// Left/right rings of walls, in the order the right button walks them.
	static readonly int[][] s_rings = { new[] { 2, 3, 18, 23 }, new[] { 33, 70, 60 } };
	// Back link of every other view: the room whose handler opens it.
	static readonly Dictionary<int, int> s_back = new Dictionary<int, int> {
		{ 1, 2 }, { 4, 3 }, { 5, 3 }, { 6, 3 }, { 7, 3 }, { 8, 3 }, { 9, 3 }, { 10, 23 }, { 11, 12 }, { 12, 14 }, { 13, 14 },
		{ 14, 10 }, { 15, 17 }, { 16, 17 }, { 17, 10 }, { 19, 18 }, { 20, 18 }, { 21, 22 }, { 22, 18 }, { 24, 29 }, { 25, 26 },
		{ 26, 29 }, { 27, 28 }, { 28, 29 }, { 29, 23 }, { 30, 31 }, { 31, 23 }, { 32, 23 }, { 33, 2 }, { 34, 37 }, { 35, 36 },
		{ 36, 37 }, { 37, 33 }, { 38, 33 }, { 39, 42 }, { 40, 41 }, { 41, 42 }, { 42, 33 }, { 43, 33 }, { 44, 46 }, { 45, 46 },
		{ 46, 70 }, { 47, 43 }, { 48, 43 }, { 49, 48 }, { 50, 70 }, { 51, 50 }, { 52, 51 }, { 53, 57 }, { 54, 55 }, { 55, 57 },
		{ 56, 57 }, { 57, 50 }, { 58, 64 }, { 59, 60 }, { 61, 63 }, { 62, 63 }, { 63, 64 }, { 64, 50 }, { 65, 14 }, { 66, 14 },
		{ 67, 18 }, { 68, 44 }, { 69, 44 },
	};

	public static QuizData Build( GameMainScene scene ) {
		QuizData quiz = new GameObject( "QuizData" ).AddComponent<QuizData>();
		for ( int no = 1; no <= ROOM_MAX; no++ ) {
			string name = "BG" + AliMain.AliNumberString( no, 3 );
			Type type = typeof( QuizBG ).Assembly.GetType( name ) ?? typeof( QuizBG );
			GameObject go = new GameObject( name );
			go.transform.SetParent( quiz.transform );
			go.AddComponent<UnityEngine.UI.Image>().sprite = new Sprite( name );
			go.AddComponent<Animator>();
			QuizBG room = (QuizBG)go.AddComponent( type );
			SetLinks( room, no );
			SceneBuilder.Fill( room );
		}
		return quiz;
	}

	static void SetLinks( QuizBG room, int no ) {
		foreach ( int[] ring in s_rings ) {
			int i = Array.IndexOf( ring, no );
			if ( i >= 0 ) {
				SceneBuilder.Set( room, "m_leftBg", ring[( i + ring.Length - 1 ) % ring.Length] );
				SceneBuilder.Set( room, "m_rightBg", ring[( i + 1 ) % ring.Length] );
			}
		}
		if ( s_back.TryGetValue( no, out int back ) ) {
			SceneBuilder.Set( room, "m_backBg", back );
		}
	}
}
