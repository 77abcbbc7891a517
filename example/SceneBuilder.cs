// Does the Unity editor's part: builds each scene's objects and fills their serialized fields with
// placeholder objects (missing art is a blank picture named after its field), as a scene file would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keys in the tables are "Class.field", where Class is the type that declares the field, so an
/// inherited field is keyed by its base class's name.
/// </summary>
public static class SceneBuilder {
	// Array lengths of serialized fields: "Class.field".
	static readonly Dictionary<string, int> s_counts = new Dictionary<string, int> {
		{ "GameMainScene.m_changeText", 3 },
		{ "GameMainScene.m_scriptBg", 2 },
		{ "ItemList.m_slotImage", 16 },
		{ "Answer1.indexText", 17 },
		{ "Answer1.expText", 16 },
		{ "Answer2.expText", 11 },
	};
	// Placeholders that the code only ever shows, or that a window opens: they start hidden.
	static readonly HashSet<string> s_hidden = new HashSet<string> {
		"MainSceneClass.m_loading", "MyBanner.m_banner", "PurposeWindow.m_window",
		"ItemList.m_slotImage", "ItemList.m_selectFrame", "DetailWindow.m_window", "DetailWindow.m_itemImage",
		"Menu.m_window", "Menu.m_answerWindow", "Menu.m_infoWindow", "Memo.m_window", "GameMainScene.m_scriptBg",
		"GameMainScene.m_scriptClearBg", "GameMainScene.m_scriptMaskBG",
	};
	// Placeholders that lie inside another of the same object's: "Class.field" → field.
	static readonly Dictionary<string, string> s_under = new Dictionary<string, string> {
		{ "PurposeWindow.m_text", "m_window" }, { "PurposeWindow.m_yesButton", "m_window" }, { "PurposeWindow.m_noButton", "m_window" },
		{ "PurposeWindow.m_yesText", "m_yesButton" }, { "PurposeWindow.m_noText", "m_noButton" },
		{ "Menu.m_titleButton", "m_window" }, { "Menu.m_answerButton", "m_window" }, { "GameMainScene.m_cardNumText", "m_card" },
		{ "Memo.m_pad", "m_window" },
	};

	public static void Register() {
		Host.RegisterScene( "BootScene", BootScene );
		Host.RegisterScene( "TitleScene", TitleScene );
		Host.RegisterScene( "GameMainScene", GameMainScene );
		Host.RegisterScene( "CreditScene", CreditScene );
		Host.RegisterPrefab( "Answer1", Answer1 );
		// Answer1 and Answer2 are registered as prefab factories, each building a fresh object
		// when called.
		Host.RegisterPrefab( "Answer2", () => Make<Answer2>( "Answer2" ).gameObject );
	}

	static void BootScene() {
		MainSceneClass main = Make<MainSceneClass>( "MainSceneCamera" );
		main.m_bgmClip = new[] { new AudioClip( "bgm_title" ) };
		// One clip for each GLOBAL_SE_ value. Its name drops the 10-character prefix and any
		// "_NO", in lower case, so a value GLOBAL_SE_X_NO gives "se_x".
		main.m_seClip = Enum.GetValues<GLOBAL_DATA_DEFINE>().Where( v => v.ToString().StartsWith( "GLOBAL_SE_" ) )
			.Select( v => new AudioClip( "se_" + v.ToString().Substring( 10 ).Replace( "_NO", "" ).ToLower() ) ).ToArray();
		// These three survive scene loads, so every later scene shares one fade, one purpose
		// window and one banner.
		Keep( Make<BOMatScript>( "BOMat" ) );
		Keep( Make<PurposeWindow>( "PurposeWindow" ) );
		Keep( Make<MyBanner>( "MyBannerCanvas" ) );
		// BootScene is made last, after the fade and windows it may use.
		Make<BootScene>( "BootScene" );
	}

	static void TitleScene() {
		foreach ( string name in new[] { "NewText", "ContinueText", "FormText", "CreditText" } ) {
			new GameObject( name ).AddComponent<Text>();
		}
		new GameObject( "ExitButton" );
		// Left unfilled so m_menu can be set first; Fill skips fields that are already set, so the
		// real Menu is not replaced by a placeholder.
		TitleScene title = Make<TitleScene>( "TitleScene", false );
		Set( title, "m_menu", Make<Menu>( "Menu" ) );
		Fill( title );
	}

	static void CreditScene() {
		Make<CreditScene>( "CreditScene" );
	}

	static void GameMainScene() {
		// Built the same way, so the menu, the windows, the script, the characters and the rooms
		// set below stay in place when Fill runs.
		GameMainScene scene = Make<GameMainScene>( "GameMainScene", false );
		Menu menu = Make<Menu>( "Menu" );
		Set( scene, "m_menu", menu );
		Set( scene, "m_detailWindow", Make<DetailWindow>( "DetailWindow" ) );
		Set( scene, "m_itemList", Make<ItemList>( "ItemList" ) );
		scene.m_memo = Make<Memo>( "Memo" );
		scene.m_script = Make<AliScript>( "AliScript" );
		scene.m_script.gameObject.AddComponent<Animator>();
		scene.m_mainChara = Make<AllatroChara>( "MainChara" );
		scene.m_chara2 = Make<AllatroChara>( "Chara2" );
		// The characters lie side by side, so a script can bring one to the front.
		scene.m_mainChara.transform.SetParent( scene.m_script.transform );
		scene.m_chara2.transform.SetParent( scene.m_script.transform );
		scene.m_quiz = Rooms.Build();
		// The item pictures, indexed by ITEM_ID (0 is no item).
		scene.m_itemSprite = Enumerable.Range( 0, Enum.GetValues<GameMainScene.ITEM_ID>().Length + 1 )
			.Select( id => new Sprite( "item" + AliMain.AliNumberString( id, 3 ) ) ).ToArray();
		Fill( scene );
		// m_scriptBg gets its 2 elements from s_counts during Fill, so this line has to come after
		// it.
		scene.m_bg101Anim = scene.m_scriptBg[1].AddComponent<Animator>();
		scene.m_scriptMask.enabled = false;
		// The characters start transparent and stay out of Report until a script fades them in.
		scene.m_mainChara.m_image.color = Color.clear;
		scene.m_chara2.m_image.color = Color.clear;
		// The walkthrough list lies in the menu's answer window.
		scene.m_scrollRect.transform.SetParent( ( (GameObject)Get( menu, "m_answerWindow" ) ).transform );
		scene.m_scrollContent.SetParent( scene.m_scrollRect.transform );
	}

	static GameObject Answer1() {
		Answer1 answer = Make<Answer1>( "Answer1" );
		// The list scrolls in the play screen's view, which SetClass hands it: it has no view of its own.
		UnityEngine.Object.Destroy( answer.m_scrollRect.gameObject );
		// Element 0 gets no touch event; elements 1 to 16 are numbered with their own index.
		for ( int n = 1; n < answer.indexText.Length; n++ ) {
			answer.indexText[n].gameObject.AddComponent<AnswerListTouchEvent>().no = n;
		}
		return answer.gameObject;
	}

	static void Keep( Component c ) {
		// Keeps the object through later scene loads.
		UnityEngine.Object.DontDestroyOnLoad( c.gameObject );
	}

	// A root object with the component, its serialized fields filled.
	public static T Make<T>( string name, bool fill = true ) where T : Component {
		T c = new GameObject( name ).AddComponent<T>();
		if ( fill ) {
			Fill( c );
		}
		return c;
	}

	// Every empty serialized field of an engine type gets a child placeholder (the caller may add counts and hidden ones).
	public static void Fill( Component owner, Dictionary<string, int> counts = null, HashSet<string> hidden = null ) {
		// Walks from the concrete type up to MonoBehaviour, but not into it, reading only the
		// fields each level declares.
		for ( Type t = owner.GetType(); t != typeof( MonoBehaviour ); t = t.BaseType ) {
			foreach ( FieldInfo f in t.GetFields( BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic ) ) {
				// Only public or [SerializeField] fields count, and only those still null, so a
				// value set earlier is kept.
				if ( ( !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null ) || f.GetValue( owner ) != null ) {
					continue;
				}
				string key = t.Name + "." + f.Name;
				bool hide = s_hidden.Contains( key ) || hidden != null && hidden.Contains( key );
				Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
				// Only engine types other than AudioClip get a placeholder; game components,
				// primitives and strings are left as they are.
				if ( type.Assembly != typeof( GameObject ).Assembly || type == typeof( AudioClip ) ) {
					continue;
				}
				if ( !f.FieldType.IsArray ) {
					f.SetValue( owner, Placeholder( owner, f.Name, type, hide ) );
				} else if ( s_counts.TryGetValue( key, out int count ) || counts != null && counts.TryGetValue( key, out count ) ) {
					Array array = Array.CreateInstance( type, count );
					for ( int i = 0; i < count; i++ ) {
						// Elements are named after the field and their index: m_slotImage gives
						// slotImage0 … slotImage15.
						array.SetValue( Placeholder( owner, f.Name + i, type, hide ), i );
					}
					f.SetValue( owner, array );
				}
			}
		}
		// Runs after all fields are filled. These keys match the owner's concrete type name.
		// Example: yesText goes under yesButton, which itself goes under window.
		foreach ( KeyValuePair<string, string> under in s_under.Where( u => u.Key.StartsWith( owner.GetType().Name + "." ) ) ) {
			TransformOf( Get( owner, under.Key.Split( '.' )[1] ) ).SetParent( TransformOf( Get( owner, under.Value ) ) );
		}
	}

	static object Placeholder( Component owner, string field, Type type, bool hidden ) {
		// A leading "m_" is dropped from the object's name.
		string name = field.StartsWith( "m_" ) ? field.Substring( 2 ) : field;
		GameObject go = new GameObject( name );
		go.transform.SetParent( owner.transform );
		go.SetActive( !hidden );
		if ( type == typeof( GameObject ) || type == typeof( Image ) ) {
			// The sprite is named "owner/field" so a blank picture can still be told apart.
			go.AddComponent<Image>().sprite = new Sprite( owner.gameObject.name + "/" + name );
		}
		if ( type == typeof( GameObject ) ) {
			return go;
		}
		if ( type == typeof( Transform ) || type == typeof( RectTransform ) ) {
			return go.transform;
		}
		// An Image field returns the Image added above; any other component type, such as Text, is
		// added here.
		return go.GetComponent<Image>() as object ?? go.AddComponent( type );
	}

	static Transform TransformOf( object obj ) {
		return obj is GameObject go ? go.transform : ( (Component)obj ).transform;
	}

	public static void Set( object owner, string field, object value ) {
		FieldOf( owner.GetType(), field ).SetValue( owner, value );
	}

	public static object Get( object owner, string field ) {
		return FieldOf( owner.GetType(), field ).GetValue( owner );
	}

	static FieldInfo FieldOf( Type type, string field ) {
		// Looks through base classes, private fields included. Null is returned when no class has
		// the field, and Set or Get then throws.
		for ( Type t = type; t != null; t = t.BaseType ) {
			FieldInfo f = t.GetField( field, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
			if ( f != null ) {
				return f;
			}
		}
		return null;
	}
}
