/*
 * Caches the object's transform once, then hands it to c.BgScrollTo every frame.
 */
using UnityEngine;

public class move_bg : MonoBehaviour
{
    private Transform _trans;
    public float speed_x = 0.01f;
    
    //初期化時に呼ばれる（1回のみ）
	void Start ()
    {
        _trans = this.transform;
	}
	

	//フレーム更新時に呼ばれる（ 毎フレーム ）
	void Update ()
    {
        c.BgScrollTo(_trans);
    }
}
