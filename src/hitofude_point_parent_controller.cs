using UnityEngine;

/* ピンチ検証モードで中心を表示する */
public class hitofude_point_parent_controller : MonoBehaviour {
	public GameObject point;
}
