/*
 * Plays one background music clip through the object's AudioSource, keeping a play or stop state
 * and a mute flag. Start picks the first track. set_play_BGM stops any playback, assigns the clip
 * through set_BGM, then calls play_audio, which plays only when unmuted and a clip is set.
 * switch_mute toggles the flag and then stops or resumes playback.
 */
using UnityEngine;

public class BGM_controller : MonoBehaviour {

    //BGM
    public AudioClip BGM;

    //ミュート
    public bool mute = false;

    //is_play
    public enum BGM_state { play, stop };
    /// <summary>
    /// The default value is play, the first enum member, so the call in Start goes through the
    /// stop-then-play branch.
    /// </summary>
    public BGM_state state;

    public enum BGM_list { first };


	// Use this for initialization
	void Start () {
        set_play_BGM(BGM_list.first);
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void set_play_BGM(BGM_list input_BGM)
    {
        if (state == BGM_state.stop)
        {
            set_BGM(input_BGM);
            play_audio();
        }
        else if (state == BGM_state.play)
        {
            stop_BGM();
            set_BGM(input_BGM);
            play_audio();
        }
    }


    //曲の再生
    public void play_BGM()
    {
       // The state becomes play before play_audio runs, so it reads play even when muted or when
       // no clip is set.
       if (state == BGM_state.stop)
        {
            state = BGM_state.play;
            play_audio();
        }
    }

    //音楽再生
    public void play_audio()
    {
        if (mute == false && audio.clip != null)
        {
            state = BGM_state.play;
            audio.Play();
        }
    }

    //曲の停止
    public void stop_BGM()
    {
        state = BGM_state.stop;
        audio.Stop();
    }

    //ミュートボタン
    public void switch_mute()
    {
        mute = !mute;

        // Muting calls stop_BGM, which sets the state to stop, so the play_BGM call on unmute
        // passes its stop check.
        if (mute == true)
        {
            stop_BGM();
        }
        else
        {
            play_BGM();
        }
    }

    //BGM変更
    public void set_BGM(BGM_list input_BGM)
    {
        switch (input_BGM)
        {
            case BGM_list.first: audio.clip = BGM; break;
        }
    }


}
