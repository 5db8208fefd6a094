/*
 * Once at start, appends ".txt" to resource files named by numbers from..to, zero-padded to three
 * digits (7 becomes "007").
 */
using UnityEngine;

public class change_filename : MonoBehaviour {
	public int from;
	public int to;
	
	void Start () {
		for (int i = from; i <= to; i++) {
			string filename = Application.dataPath + "/Resources/hitofude_data/" + i.ToString("000");
			print (filename);
			System.IO.File.Move(filename, filename + ".txt" );
		}
	}
	
	void Update () {
		
	}
}
