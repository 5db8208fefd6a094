/*
 * Plays short sound effects as one-shots on the attached AudioSource. play_audio picks the clip
 * from an enum and does nothing while the mute flag, toggled by switch_mute, is set.
 */
using UnityEngine;

public class SE_controller : MonoBehaviour {


    //SE
    public AudioClip click;
    public AudioClip clear;
    public AudioClip dot;
    public AudioClip time_out;
    

    //ミュート
    public bool mute = false;

    public enum SE_list { click, clear, dot ,time_out };

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

	//SE再生
	public void play_audio(SE_list input_SE)
    {

        if (mute == false)
        {

            AudioClip tmp_SE = null;

            switch (input_SE)
            {
                case SE_list.click: tmp_SE = click; break;
                case SE_list.clear: tmp_SE = clear; break;
                case SE_list.dot: tmp_SE = dot; break;
				case SE_list.time_out: tmp_SE = time_out; break;
                default: break;
            }

            // PlayOneShot lets several effects overlap on one source without replacing the clip
            // assigned to it.
            audio.PlayOneShot(tmp_SE);
        }
    }
    
    
    //ミュートボタン
    public void switch_mute()
    {
        mute = !mute;
    }

}
