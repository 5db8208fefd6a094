using UnityEngine;

/* 色付きの画像(波紋の円、レベルボタン) */
public class color_controller : MonoBehaviour {
}
