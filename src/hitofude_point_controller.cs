using UnityEngine;

/* 筆の点 */
public class hitofude_point_controller : MonoBehaviour {
	public int point_no;	//レベルデータ上の点の番号
}
