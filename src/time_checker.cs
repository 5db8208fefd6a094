using UnityEngine;

/// <summary>
/// Attaching this component has no effect, because both Unity callbacks are empty.
/// </summary>
public class time_checker : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
}
