//-------------------------------------------------
//スクリプト用キャラクラス
//-------------------------------------------------
using UnityEngine;

public class AliScriptChara : MonoBehaviour {

	public Animator m_animator;		//キャラのアニメ
	/// <summary>
	/// -1 makes CheckAnim false until SetAnim has run.
	/// </summary>
	int m_animNo = -1;

	//アニメ開始
	public void SetAnim( int no ) {
		m_animNo = no;
		m_animator.SetInteger( "Anim", no );
	}
	//アニメ中なら true
	public bool CheckAnim( int no ) {
		// True while layer 0's current state has not finished its first play-through.
		return m_animNo == no && m_animator.GetCurrentAnimatorStateInfo( 0 ).normalizedTime < 1.0f;
	}
}
