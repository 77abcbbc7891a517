/*
 * Base for room objects: keeps the scene and offers an overridable StartDraw hook.
 */
using UnityEngine;

// 部屋の "Item" 子に置く配置物の基底
public class ItemMainObject : MonoBehaviour {

	protected GameMainScene m_scene;

	public void SetScene( GameMainScene scene ) {
		m_scene = scene;
	}

	// 部屋の表示開始時に呼ばれる
	public virtual void StartDraw() {
	}
}
