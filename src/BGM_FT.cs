/*
 * Plays one looping background track and persists an on/off switch in PlayerPrefs. The first
 * object tagged BGM becomes the static Instance. setBGM stores the switch, stops playback and,
 * when enabling, restarts it. Start_BGM itself checks the stored switch before loading and playing
 * the clip.
 */
using UnityEngine;

public class BGM_FT : MonoBehaviour {

    public AudioSource AudioSource_BGM;
    private bool bFadeDone = false;
    private bool bStopForce = false;

    private static BGM_FT _instance;
    private static string bgm_switch = "bgm_switch";

    public static BGM_FT Instance { get { return _instance; } }

    public bool getBGM()
    {
        // A missing key defaults to 1, so music is on until the player turns it off.
        if (PlayerPrefs.GetInt(BGM_FT.bgm_switch, 1) == 1)
        {
            return true;
        }
        return false;
    }

    public void setBGM(bool open)
    {
        if (open)
        {
            PlayerPrefs.SetInt(BGM_FT.bgm_switch, 1);
            this.Stop_BGM();
            this.Start_BGM();
        }
        else 
        {
            PlayerPrefs.SetInt(BGM_FT.bgm_switch, 0);
            this.Stop_BGM();
        }
    }
	
	// Use this for initialization
	void Start () 
	{
        // Only one tagged BGM object may exist; a later duplicate destroys itself and keeps
        // nothing running and leaves Instance on the one that stays.
        GameObject[] objs = GameObject.FindGameObjectsWithTag("BGM");
        if(objs.Length > 1)
        {
            DestroyImmediate(this.gameObject);
            return;
        }
        _instance = this;
		// Must be assigned before Stop_BGM below, because Stop_BGM reads AudioSource_BGM without
		// looking it up.
		AudioSource_BGM = 	GameObject.Find("BGM").GetComponent< AudioSource >();
		
        Stop_BGM();
        this.Start_BGM();
    }
	
    public void Start_BGM()
    {
        if (this.getBGM())
        {
            // The source is looked up again on every call. An already playing track is left alone,
            // so repeated calls do not restart it.
            AudioSource_BGM = GameObject.Find("BGM").GetComponent<AudioSource>();
            if (AudioSource_BGM.isPlaying)
            {
                return;
            }
            if (GameObject.Find("BGM") != null)
            {
                // The clip is loaded from Resources on each start that reaches this point,
                // replacing whatever clip the source held.
                AudioClip audioClip = Resources.Load("BGM/bgm") as AudioClip;
                AudioSource_BGM.clip = audioClip;
                if (!AudioSource_BGM.isPlaying)
                {
                    AudioSource_BGM.mute = false;
                    // Volume is half the global setting; for example, a Global_FT.BGM_Volume of 1
                    // gives 0.5.
                    AudioSource_BGM.volume = 0.5f * Global_FT.BGM_Volume;
                    AudioSource_BGM.loop = true;

                    AudioSource_BGM.Play();
                }
            }
        }
    }
	
	public void Stop_BGM()
	{
        bStopForce = true;      
		
        if(AudioSource_BGM.isPlaying)
        {
			AudioSource_BGM.mute = true;
            AudioSource_BGM.volume = 0.0f;
			
            AudioSource_BGM.Stop();
        }
	}
}
