// The scene data of the play screen's 70 room views (BG001…BG070 under QuizData): their links and
// what each room's serialized fields hold.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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

	// Array lengths of the rooms' fields: "Class.field" → count.
	static readonly Dictionary<string, int> s_counts = new Dictionary<string, int> {
		{ "BG016.m_qImage", 4 }, { "BG019.m_qImage", 4 }, { "BG020.m_qImage", 3 }, { "BG025.m_qImage", 4 }, { "BG027.m_qImage", 3 },
		{ "BG030.m_qImage", 6 }, { "BG065.m_qImage", 4 }, { "BG068.m_qImage", 4 }, { "BG038.m_image", 4 },
		{ "BG035.m_text", 4 }, { "BG054.m_text", 4 }, { "BG066.m_text", 4 }, { "BG067.m_text", 4 },
	};
	// Pictures under each element of a field: a dial's faces (every dial of a room alike), the board's 16 cells.
	static readonly Dictionary<string, int> s_children = new Dictionary<string, int> {
		{ "BG019.m_qImage", 4 }, { "BG020.m_qImage", 4 }, { "BG025.m_qImage", 10 }, { "BG027.m_qImage", 4 },
		{ "BG030.m_qImage", 3 }, { "BG065.m_qImage", 6 }, { "BG068.m_qImage", 4 }, { "BG040.m_posParent", 16 },
	};
	// Objects the code only ever shows: they start hidden.
	static readonly HashSet<string> s_hidden = new HashSet<string> {
		"BG002.m_door", "BG004.m_balloon", "BG006.m_map", "BG018.m_keyboard", "BG021.m_book", "BG051.m_door",
		"BG063.m_water", "BG063.m_Item", "BG064.m_door",
	};

	public static QuizData Build() {
		QuizData quiz = new GameObject( "QuizData" ).AddComponent<QuizData>();
		List<QuizBG> rooms = new List<QuizBG>();
		for ( int no = 1; no <= ROOM_MAX; no++ ) {
			string name = "BG" + AliMain.AliNumberString( no, 3 );
			Type type = typeof( QuizBG ).Assembly.GetType( name ) ?? typeof( QuizBG );
			GameObject go = new GameObject( name );
			go.transform.SetParent( quiz.transform );
			go.AddComponent<UnityEngine.UI.Image>().sprite = new Sprite( name );
			go.AddComponent<Animator>();
			QuizBG room = (QuizBG)go.AddComponent( type );
			rooms.Add( room );
			SetLinks( room, no );
			SceneBuilder.Fill( room, s_counts, s_hidden );
			AddChildren( room );
			// BG067's letter dials lie on the fitted keyboard (m_second), the only effect the keyboard has.
			if ( room is BG067 box ) {
				foreach ( UnityEngine.UI.Text text in box.m_text ) {
					text.transform.SetParent( box.m_second.transform );
				}
			}
		}
		// A field typed as a room (BG004.m_bg020, ...) holds that room of the same QuizData.
		foreach ( QuizBG room in rooms ) {
			foreach ( FieldInfo f in room.GetType().GetFields( BindingFlags.Instance | BindingFlags.Public ) ) {
				if ( f.FieldType.IsSubclassOf( typeof( QuizBG ) ) ) {
					f.SetValue( room, rooms.Find( r => r.GetType() == f.FieldType ) );
				}
			}
		}
		return quiz;
	}

	static void AddChildren( QuizBG room ) {
		foreach ( KeyValuePair<string, int> entry in s_children.Where( e => e.Key.StartsWith( room.GetType().Name + "." ) ) ) {
			object value = SceneBuilder.Get( room, entry.Key.Split( '.' )[1] );
			foreach ( object element in value is Array array ? array : new[] { value } ) {
				// A dial's faces are pictures; the board's cells are places.
				GameObject dial = element as GameObject;
				Transform parent = dial != null ? dial.transform : (Transform)element;
				for ( int i = 0; i < entry.Value; i++ ) {
					GameObject child = new GameObject( parent.gameObject.name + "_" + i );
					child.transform.SetParent( parent );
					if ( dial != null ) {
						child.AddComponent<UnityEngine.UI.Image>().sprite = new Sprite( room.name + "/" + child.name );
					}
				}
			}
		}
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
