/*
 * Runs one basketball round as a singleton MonoBehaviour that counts down the shared timers in
 * Global_FT every frame. Depending on the mode, it ends the game by time or by running out of
 * balls, and it drives the wide, slow and super power-up bars. The Start* paths reset the board,
 * balls, character and score, then notify listeners through EventManager. Play is frozen through
 * Time.timeScale: Start sets it to 0, and StartGame, ContinueGame and the pause Back button set it
 * to 1. DispCombo queues combo bonuses, and GetTotalScore folds them into the score one at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager_FT : MonoBehaviour
{
	public enum GameState 
	{
		Start,
		Playing,
		GameOver,
		Restart,
		Pause,
	}
	
	public enum GameMode
	{
		LimitTime,
		LimitBall,
		Mix
	}

	public GameMode gameMode;
	public GameState gameState;
	public GameObject bg;
	public GameObject superBg;

	public GameObject timebar_wide;
	public GameObject timebar_widegauge;
	public GameObject timebar_slow;
	public GameObject timebar_slowgauge;
	public GameObject timebar_super;
	public GameObject timebar_supergauge;

	public GameObject board_top;
	public GameObject board_middle;
	public GameObject board_bottom;

	public bool isStart = false;
	/// <summary>
	/// Set in Start, so Instance is null until this component has started, and a later instance
	/// overwrites it.
	/// </summary>
	private static GameManager_FT _instance;

	public static GameManager_FT Instance
	{
		get { return _instance; }
	}

	private void Start()
	{
		_instance = this;
		// With timeScale 0, Time.deltaTime is 0, so every countdown in Update stands still until a
		// start or resume path sets it back to 1.
		Time.timeScale = 0f;
		GameObject.Find("BGM").GetComponent<BGM_FT>().Stop_BGM();
		GameObject.Find("BGM").GetComponent<BGM_FT>().Start_BGM();
	}

	private void Update()
	{
		// Once the round has ended, no timer or bar is updated.
		if (gameState == GameState.GameOver)
		{
			return;
		}
		
		// time_game counts down in every mode, but it is only tested in LimitTime and Mix.
		Global_FT.time_game -= Time.deltaTime;
		if (gameMode == GameMode.LimitTime || gameMode == GameMode.Mix)
		{
			// Clamps the clock to 0 for display, stops time and opens the record window.
			if (Global_FT.time_game < 0)
			{
				Global_FT.time_game = 0;
				gameState = GameState.GameOver;
				EventManager.NotifyOnGameOver();
				Time.timeScale = 0;

				WindowManager.EnableWindow(ENUMWINDOWID.W_BreakRecord, true);
			}
		}
		if (gameMode == GameMode.LimitBall || gameMode == GameMode.Mix)
		{
			// Ball mode ends only after ballCount drops below 0 and fewer than two children remain
			// under the object tagged Balls.
			if (Global_FT.ballCount < 0)
			{
				if (GameObject.FindGameObjectWithTag("Balls").transform.childCount < 2)
				{
					GameOver_LimitBall();
				}
			}
		}

		updateUIBar();
	}
	
	public void GameOver_LimitBall()
	{
		Debug.Log("Test_GameOver_LimitBall");
		Global_FT.ballCount = 0;
		gameState = GameState.GameOver;
		EventManager.NotifyOnGameOver();
		Time.timeScale = 0;
		
		WindowManager.EnableWindow(ENUMWINDOWID.W_BreakRecord, true);
	}

	/// <summary>
	/// Each active power-up loses Time.deltaTime from its timer. When the timer goes below 0 it is
	/// set to -1 and the power-up is reset. Otherwise its bar is shown and the gauge's x scale is
	/// set to the remaining seconds (time/10*10), so 3.5 s left gives x scale 3.5 against the reset
	/// width of 10.
	/// </summary>
	private void updateUIBar()
	{
		if(Global_FT.bWideState)
		{
			Global_FT.time_wide -= Time.deltaTime;
		
			if (Global_FT.time_wide < 0)
			{
				Global_FT.time_wide = -1;
				resetRimNormal_W();
			}
			else
			{
				if(!timebar_wide.activeSelf)
				{
					timebar_wide.SetActive(true);
					timebar_widegauge.SetActive(true);
				}

				timebar_widegauge.transform.localScale = new Vector3(Global_FT.time_wide/10.0f * 10.0f,10.0f,1.0f);
			}
		}

		if(Global_FT.bSlowState)
		{
			Global_FT.time_slow -= Time.deltaTime;
			
			if (Global_FT.time_slow < 0.0f)
			{
				Global_FT.time_slow = -1;
				resetBoardNormal_S();
			}
			else
			{
				if(!timebar_slow.activeSelf)
				{
					timebar_slow.SetActive(true); 
					timebar_slowgauge.SetActive(true);
				}

				timebar_slowgauge.transform.localScale = new Vector3(Global_FT.time_slow/10.0f * 10.0f,10.0f,1.0f);
			}
		}

		if(Global_FT.bSuperState)
		{
			Global_FT.time_superbg -= Time.deltaTime;
			
			// The background timer restarts from the configured time_superbg, and index_superbg
			// steps through 0, 1, 2, 3 and then wraps: 3 becomes 4 and is set back to 0.
			if (Global_FT.time_superbg < 0.0f)
			{
				Global_FT.time_superbg = Service.getInstance().f_getGameData().time_superbg;
				Global_FT.index_superbg++;
				
				if(Global_FT.index_superbg > 3)
				{
					Global_FT.index_superbg = 0;
				}

				bg.SetActive(false);
				superBg.SetActive(true);
			}

			Global_FT.time_super -= Time.deltaTime;
			
			if (Global_FT.time_super < 0.0f)
			{
				Global_FT.time_super = -1;
				resetBoardNormal_SU();
			}
			else
			{
				if(!timebar_super.activeSelf)
				{
					timebar_super.SetActive(true);
					timebar_supergauge.SetActive(true); 
				}
			
				timebar_supergauge.transform.localScale = new Vector3(Global_FT.time_super/10.0f * 10.0f,10.0f,1.0f);
			}
		}
	}

	private void resetBoardNormal_SU()
	{
		Global_FT.bSuperState = false;
		bg.SetActive(true);
		superBg.SetActive(false);
		timebar_super.SetActive(false);
		timebar_supergauge.SetActive(false);
		timebar_supergauge.transform.localScale = new Vector3(10.0f,10.0f,1.0f);
	}

	private void resetBoardNormal_S()
	{
		Global_FT.bSlowState = false;
		timebar_slow.SetActive(false);
		timebar_slowgauge.SetActive(false);
		timebar_slowgauge.transform.localScale = new Vector3(10.0f,10.0f,1.0f);
	}

	private void resetRimNormal_W()
	{
		Global_FT.bWideState = false;
		// Every object tagged Rim receives OnBecomeNormal, and objects without that method are
		// skipped because of DontRequireReceiver.
		GameObject[] rim = GameObject.FindGameObjectsWithTag("Rim");
		for (int i = 0; i < rim.Length; i++) //Call On~~ function for all of Rim objects 
		{
			rim[i].SendMessage("OnBecomeNormal",SendMessageOptions.DontRequireReceiver);
		}
		timebar_wide.SetActive(false);
		timebar_widegauge.SetActive(false);
		timebar_widegauge.transform.localScale = new Vector3(10.0f,10.0f,1.0f);
	}

	/// <summary>
	/// Shared by the LimitTime, LimitBall and restart paths. It clears the round, loads the mode's
	/// starting values and announces the start, but it changes neither gameState nor
	/// Time.timeScale.
	/// </summary>
	private void BeforeModeStartGame() {
		reset();
		resetData();
		isStart = true;
		
		EventManager.NotifyOnGameStart();

		WindowManager.EnableWindow(ENUMWINDOWID.W_Pause, true);
	}
	
	private void resetData() {
		
		Character_FT.Instance.resetRoleSpeed();

		initData();
	}
	/// <summary>
	/// Applies the current role's bonuses. With a gameTime of 60 and addTime 0.5, the clock starts
	/// at 90 seconds. With a ballCount of 10 and addBall 0.3, the count becomes RoundToInt(13.0) =
	/// 13. Mix mode matches neither branch, so no value is set here.
	/// </summary>
	private void initData()
	{
		Vo_Role vrole = Service.getInstance().f_getVo_VoRole(Service.getInstance().p_getCurRId());
		if (gameMode == GameMode.LimitTime)
		{
			Global_FT.time_game = Service.getInstance().f_getGameData().gameTime;
			Global_FT.time_game *= (1.0f + vrole.addTime);
			Global_FT.ballCount = 0;
		}
		else if (gameMode == GameMode.LimitBall)
		{
			Global_FT.time_game = 0;
			Global_FT.ballCount = Service.getInstance().f_getGameData().ballCount;
			Global_FT.ballCount = Mathf.RoundToInt(Global_FT.ballCount * (1.0f + vrole.addBall));
			updateBallCount();
		}
	}
	public void StartGame_LimitTime() {
        gameMode = GameMode.LimitTime;
        BeforeModeStartGame();

        SDKInterface.instance.evt_send("startGame_Time");
    }
    public void StartGame_LimitBall() {
        gameMode = GameMode.LimitBall;
        BeforeModeStartGame();

        SDKInterface.instance.evt_send("startGame_Ball");
	}
	/// <summary>
	/// Mix skips BeforeModeStartGame, so this path runs no reset and no data load.
	/// </summary>
	public void StartGame_Mix() {
		gameMode = GameMode.Mix;
		StartGame();
	}
	/// <summary>
	/// Resumes a round by showing the pause window, re-sending score and ball count to listeners,
	/// and restarting time.
	/// </summary>
	public void ContinueGame()
	{
		isStart = false;
		updateScore();
		WindowManager.EnableWindow(ENUMWINDOWID.W_Pause, true);

		updateBallCount();
		gameState = GameState.Playing;
		Time.timeScale = 1;
	}
	public void StartGame()
    {
		gameState = GameState.Playing;
		Time.timeScale = 1;
		
		SDKInterface.instance.evt_send("startGame");
    }
    
    /// <summary>
    /// The score list and counters are cleared before updateScore and updateBallCount broadcast
    /// them, so listeners receive the zeroed values.
    /// </summary>
    private void reset() {
    	Global_FT.GameScore = 0;
    	Global_FT.boom_count = 0;
    	Global_FT.time_game = 0;
    	Global_FT.ballCount = 0;
		addScoreList.Clear();
		resetBoard();
		resetBalls();// Destroy all balls
		resetCharacter();
		EventManager.NotifyOnShowBoomBtn(false);
		updateScore();
		updateBallCount();
    }
    
    private void resetBalls() {
    	GameObject[] balls =  GameObject.FindGameObjectsWithTag("Ball");
    	
    	if(balls!=null && balls.Length>0)
    	{
    		foreach(GameObject ball in balls)
    		{
    			Destroy(ball);
    		}
    	}
    }

    private void resetCharacter()
    {
		Character_FT.Instance.reset();
    }
    
    public void updateBallCount() {
		EventManager.NotifyOnUpdateBallCount( Global_FT.ballCount );
    }

	public void RestartGame()
    {
		BeforeModeStartGame();
    }
   
	private List<int> addScoreList = new List<int>();
	private void resetBoard() {
		resetRimNormal_W();
		resetBoardNormal_S();
		resetBoardNormal_SU();

		resetBoard(board_top);
		resetBoard(board_middle);
		resetBoard(board_bottom);
	}

	/// <summary>
	/// Lays the children out left to right: child 0 goes to x = -180, and each later child goes to
	/// the previous child's x plus boardInitOffset, so an offset of 120 gives -180, -60, 60. Only x
	/// changes, and each child with a Board component is reset to a normal board.
	/// </summary>
	private void resetBoard(GameObject go)
	{
		Vo_GameData gamedata = Service.getInstance().f_getGameData();

		for (int i = 0; i < go.transform.childCount; i++)
		{
			GameObject child = go.transform.GetChild(i).gameObject;
			if (i == 0)
			{
				child.transform.localPosition = new Vector3(-180.0f, child.transform.localPosition.y, child.transform.localPosition.z);
			}
			else
			{
				GameObject previousChild = go.transform.GetChild(i - 1).gameObject;
				child.transform.localPosition = new Vector3(previousChild.transform.localPosition.x + gamedata.boardInitOffset, child.transform.localPosition.y, child.transform.localPosition.z);
			}

			Board b = child.GetComponent<Board>();
			if (b != null)
			{
				b.SetToNormalBoard();
			}
		}
	}
    
    /// <summary>
    /// A combo of n adds (n - 1) * boomBall2Score, so a combo of 1 adds 0 and a combo of 3 with
    /// boomBall2Score 10 adds 20.
    /// </summary>
    public void DispCombo(int combo_count)
    {
        int addvalue = (combo_count - 1) * Service.getInstance().f_getGameData().boomBall2Score;
		addScoreList.Add(addvalue);
    	EventManager.NotifyOnCombo(combo_count);
    	EventManager.NotifyOnUpdateAddScore( addvalue );
    }
    
    /// <summary>
    /// Each call moves at most one queued bonus into GameScore, oldest first, so the total grows by
    /// one bonus per call.
    /// </summary>
    public int GetTotalScore() {
    	
		if(addScoreList.Count > 0)
		{
			Global_FT.GameScore += addScoreList[0];
			addScoreList.RemoveAt(0);
		}

    	return Global_FT.GameScore;
    }
    
    public void updateScore() {
    	EventManager.NotifyOnUpdateScore( Global_FT.GameScore );
    }
    
	public void OnBtn_Start_GameStart() {
		GameObject.Find ("UI_Start").transform.position = new Vector3(0, 0, 0);
		gameState = GameState.Playing;
	}
	
	public IEnumerator waitforsec_start(float delay)
	{
		yield return new WaitForSeconds(delay);
	}
	
	public void OnBtn_Game_Pause() {
		gameState = GameState.Pause;
		Time.timeScale = 0;
	}
	
	public void OnBtn_Pause_Restart() {
		RestartGame();
	}
	
	public void OnBtn_Pause_Quit() {

	}

	public void On_Pause_ReturnMainManu() {
		Time.timeScale = 0;
	}
	
	public void OnBtn_Pause_Back() {
		gameState = GameState.Playing;
		Time.timeScale = 1;
	}
	
	public void OnBtn_Pause_BGM() {

	}
	
	public void OnBtn_Pause_Help() {
	}
	
	public void OnBtn_Pause_Sound() {
	}
	
	/// <summary>
	/// Starts the super power-up. It uses up one super board count, loads both super timers,
	/// restarts the background cycle at index 0 and marks the ball as caught.
	/// </summary>
	public void SuperBall()	{
    	
    	Global_FT.BoardCount_Super--;
    	
    	// init superBall Time values
    	Global_FT.time_super = Service.getInstance().f_getGameData().time_super;
		Global_FT.time_superbg = Service.getInstance().f_getGameData().time_superbg;
		Global_FT.index_superbg = 0;
		Global_FT.bSuperState = true;

		Character_FT.Instance.ballCatcher.isCatched = true;
		EventManager.NotifyOnCatchBall(true);
		EventManager.NotifyOnGetPropertyBasketry(Board.BoardType.Super);
	}
}
