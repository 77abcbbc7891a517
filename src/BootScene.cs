//-------------------------------------------------
//起動シーン
//-------------------------------------------------
public class BootScene : ParentScene {

	private bool m_loaded;

	protected override void Start() {
		base.Start();
		AdInit();
		StartLoadData();
	}

	protected override void Update() {
		base.Update();
		//読めなかったセーブは新規ゲームのまま
		if ( !m_loaded && CheckLoadData() != 0 ) {
			m_loaded = true;
			// The frame rate comes from the loaded save, or from the new game's values.
			SetFps( GlobalData.GetFps() );
			NextScene( SCENE_NO.TITLE_SCENE_ID );
		}
	}
}
