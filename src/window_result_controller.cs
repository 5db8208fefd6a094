/*
 * Shows one of three result graphics, good, fantastic or perfect, by activating its GameObject and
 * deactivating the other two. Start and hide_result deactivate all three.
 */
using UnityEngine;

public class window_result_controller : MonoBehaviour {
	public enum result {
		good,
		fantastic,
		perfect
	}
	public GameObject good;
	public GameObject fantastic;
	public GameObject perfect;

	// Use this for initialization
	void Start () {
		good.SetActive(false);
		fantastic.SetActive(false);
		perfect.SetActive(false);
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// After a call, only the graphic for the given result is active, whichever one was showing
	/// before.
	/// </summary>
	public void show_result(result input_result){
		print ("show_result");
		if (input_result == result.good) {
		  good.SetActive(true);
		  fantastic.SetActive(false);
		  perfect.SetActive(false);
		} else if (input_result == result.fantastic) {
		  good.SetActive(false);
		  fantastic.SetActive(true);
		  perfect.SetActive(false);
		} else if (input_result == result.perfect) {
		  good.SetActive(false);
		  fantastic.SetActive(false);
		  perfect.SetActive(true);
		}
	}

	public void hide_result() {
		good.SetActive(false);
		fantastic.SetActive(false);
		perfect.SetActive(false);
	}
}
