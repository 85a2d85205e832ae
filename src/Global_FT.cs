/*
 * Holds game-wide state as static fields shared by the gameplay scripts, plus a component that
 * persists across scene loads and a sound helper. In Start it destroys itself when more than one
 * object tagged Global exists; otherwise it sets up 20 cleared completion flags. PlayClip plays an
 * effect from Resources/FX on twelve scene AudioSources that it looks up by name.
 */
using UnityEngine;

public class Global_FT : MonoBehaviour 
{
    public static GameObject soundManager;
	public static bool bSoundOn = true;
	public static int GameLevel = 1;
	public static int GameScore;
    public static int GameScore_AtScene;
    public static bool[] bGameDone; 
    
    public static AudioSource audiosource1;
    public static AudioSource audiosource2;
    public static AudioSource audiosource3;
    public static AudioSource audiosource4;
    public static AudioSource audiosource5;
    public static AudioSource audiosource6;
    public static AudioSource audiosource7;
    public static AudioSource audiosource8;
    public static AudioSource audiosource9;
    public static AudioSource audiosource10;
    public static AudioSource audiosource11;
	public static AudioSource audiosource12;
    public static AudioClip clip;
    
    public static int BoardCount_Wide;
    public static int BoardCount_Super;
    public static int BoardCount_Slow;
    public static int BoardCount_Time;
    public static int BoardCount_AddBall;
    public static float boom_count;
    
    /// <summary>
    /// Balls left in LimitBall mode; GameManager_FT treats a value below 0 as out of balls.
    /// </summary>
    public static int ballCount;
    /// <summary>
    /// Remaining seconds of each power-up. GameManager_FT counts these down while the matching flag
    /// is set and parks them at -1 when they run out.
    /// </summary>
    public static float time_slow;
    public static float time_wide;
    public static float time_super;
    public static float time_superbg;
    public static float time_game = 2.0f;
    
    /// <summary>
    /// Index of the current super background, cycling from 0 to 3.
    /// </summary>
    public static int index_superbg;

    public static bool bSlowState = false;
    public static bool bSuperState = false;
    public static bool bWideState = false;

	public static float BGM_Volume = 1.0f;
	public static float FX_Volume = 1.0f;
    
    /// <summary>
    /// Keeps this object when a new scene loads.
    /// </summary>
    void Awake()
    {
		DontDestroyOnLoad(this);
    }

	void Start () 
	{	
		GameObject[] globals = GameObject.FindGameObjectsWithTag("Global");
		if (globals.Length > 1)
		{
			DestroyImmediate(gameObject);
		}
		else
		{
			bGameDone = new bool[20];
			for (int i = 0; i < bGameDone.Length; i++)
			{	bGameDone[i] = false;	}
		}
	}
	
	/// <summary>
	/// Each cached source that is still null is filled by finding SoundSource1 to SoundSource12 by
	/// name. FX/clipName is then loaded from Resources on every call and stored in the shared clip
	/// field.
	/// </summary>
	public static void PlayClip(string clipName, int channelIdx = -1)
	{
        if(audiosource1 == null) { audiosource1 = GameObject.Find("SoundSource1").GetComponent<AudioSource>(); }
        if(audiosource2 == null) { audiosource2 = GameObject.Find("SoundSource2").GetComponent<AudioSource>(); }
        if(audiosource3 == null) { audiosource3 = GameObject.Find("SoundSource3").GetComponent<AudioSource>(); }
        if(audiosource4 == null) { audiosource4 = GameObject.Find("SoundSource4").GetComponent<AudioSource>(); }
        if(audiosource5 == null) { audiosource5 = GameObject.Find("SoundSource5").GetComponent<AudioSource>(); }
        if(audiosource6 == null) { audiosource6 = GameObject.Find("SoundSource6").GetComponent<AudioSource>(); }
        if(audiosource7 == null) { audiosource7 = GameObject.Find("SoundSource7").GetComponent<AudioSource>(); }
        if(audiosource8 == null) { audiosource8 = GameObject.Find("SoundSource8").GetComponent<AudioSource>(); }
        if(audiosource9 == null) { audiosource9 = GameObject.Find("SoundSource9").GetComponent<AudioSource>(); }
        if(audiosource10 == null) { audiosource10 = GameObject.Find("SoundSource10").GetComponent<AudioSource>(); }
        if(audiosource11 == null) { audiosource11 = GameObject.Find("SoundSource11").GetComponent<AudioSource>(); }
        if(audiosource12 == null) { audiosource12 = GameObject.Find("SoundSource12").GetComponent<AudioSource>(); }
        
        clip = Resources.Load("FX/" + clipName) as AudioClip;
        
        // Channel -1 uses the first idle source among 1 to 6 at volume 0.7 * FX_Volume, and if all
        // six are busy, source 7 restarts with the new clip. Channels 8 to 12 each use their own
        // source with volume factors 0.7, 1.0, 1.0, 1.0 and 0.5, so FX_Volume 0.8 plays channel 12
        // at 0.4. Any other value, such as 0 or 7, plays nothing.
        if (channelIdx == -1) {
	        if      ( !audiosource1.isPlaying) {    audiosource1.volume = 0.7f * FX_Volume; audiosource1.clip = clip; audiosource1.Play(); }
	        else if ( !audiosource2.isPlaying) {    audiosource2.volume = 0.7f * FX_Volume; audiosource2.clip = clip; audiosource2.Play(); }
	        else if ( !audiosource3.isPlaying) {    audiosource3.volume = 0.7f * FX_Volume; audiosource3.clip = clip; audiosource3.Play(); }
	        else if ( !audiosource4.isPlaying) {    audiosource4.volume = 0.7f * FX_Volume; audiosource4.clip = clip; audiosource4.Play(); }
	        else if ( !audiosource5.isPlaying) {    audiosource5.volume = 0.7f * FX_Volume; audiosource5.clip = clip; audiosource5.Play(); }
	        else if ( !audiosource6.isPlaying) {    audiosource6.volume = 0.7f * FX_Volume; audiosource6.clip = clip; audiosource6.Play(); }
	        else                               {    audiosource7.volume = 0.7f * FX_Volume; audiosource7.clip = clip; audiosource7.Play(); }
		        
        }
        else if (channelIdx == 8) {     audiosource8.volume = 0.7f * FX_Volume;  audiosource8.clip = clip; audiosource8.Play(); }
        else if (channelIdx == 9) {     audiosource9.volume = 1.0f * FX_Volume;  audiosource9.clip = clip; audiosource9.Play(); }
        else if (channelIdx == 10) {    audiosource10.volume = 1.0f * FX_Volume; audiosource10.clip = clip; audiosource10.Play(); }
        else if (channelIdx == 11) {    audiosource11.volume = 1.0f * FX_Volume; audiosource11.clip = clip; audiosource11.Play(); }
        else if (channelIdx == 12) {    audiosource12.volume = 0.5f * FX_Volume; audiosource12.clip = clip; audiosource12.Play(); }

	}
}
