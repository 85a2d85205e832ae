/*
 * Moves one row of scrolling boards and turns some of them into special boards. Each frame the
 * board slides right on rows 0 and 2 or left on row 1. When it leaves the screen, it wraps to the
 * far side relative to previousGO and rolls a new type. A goal scores by type at once; 0.1 seconds
 * later it applies the special effect and resets to green. Global_FT counters cap how many boards
 * hold each special type.
 */
using UnityEngine;
using System.Collections;

public class Board : MonoBehaviour {
    public enum BoardType
    {
        Normal_g,
        Normal_r,
        Normal_y,
        Wide,
        Slow,
        Time,
        Super,
        AddBall
    }
    /// <summary>
    /// Reset to Normal_g in Start, whatever the Inspector holds.
    /// </summary>
    public BoardType boardType;

	public int boardIndex;//0 top, 1 mid, 2 bottom
	/// <summary>
	/// Base speed, chosen again each frame from game data according to Global_FT.bSlowState.
	/// </summary>
	private float speed;
	
	/// <summary>
	/// Per-row factors are read once in Start and divided by speed_l_Coefficient in Update, so a
	/// row whose level equals the coefficient moves at the base speed.
	/// </summary>
	private float speed_level_top;
	private float speed_level_mid;
	private float speed_level_bottom;
	
	public tk2dSpriteAnimator board_tk2dSprite;
	public GameObject previousGO;
	
	void Start () {
		boardType = BoardType.Normal_g;
		board_tk2dSprite = gameObject.GetComponent<tk2dSpriteAnimator>();
		Vo_GameData gamedata = Service.getInstance().f_getGameData();
		this.speed = gamedata.speed_b_Normal;
		this.speed_level_top = gamedata.speed_l_top;
		this.speed_level_mid = gamedata.speed_l_mid;
		this.speed_level_bottom = gamedata.speed_l_bottom;
	}
	
	void Update () {

        if (Global_FT.bSlowState)
        {
            this.speed = Service.getInstance().f_getGameData().speed_b_Slow;
        }
        else
        {
            this.speed = Service.getInstance().f_getGameData().speed_b_Normal;
        }
		if (this.boardIndex == 0)
		{
			float _right_speed = this.speed;
			// Distance this frame is speed × deltaTime × level / coefficient; for example, speed
			// 100, level 2, coefficient 1 and deltaTime 0.02 move 4 units.
			_right_speed *= Time.deltaTime * this.speed_level_top / Service.getInstance().f_getGameData().speed_l_Coefficient;

            this.transform.Translate(_right_speed, 0, 0);			
		}
		else if(this.boardIndex == 1)
		{
			float _left_speed = this.speed;
			_left_speed *= Time.deltaTime * this.speed_level_mid / Service.getInstance().f_getGameData().speed_l_Coefficient;

            this.transform.Translate(-_left_speed, 0, 0);			
		}
		else if (this.boardIndex == 2)
		{
			float _right_speed = this.speed;
			_right_speed *= Time.deltaTime * this.speed_level_bottom / Service.getInstance().f_getGameData().speed_l_Coefficient;

            this.transform.Translate(_right_speed, 0, 0);
		}


		if(this.boardIndex == 0 || this.boardIndex == 2)
		{
			// Past x 260 the board wraps to a random x between -330 and -250. The gap to
			// previousGO must stay within boardOffsetMin..boardOffsetMax, otherwise the board is
			// placed at previousGO's x minus boardOffset.
			if(this.transform.position.x > 260f)
			{
				float offset = Random.Range(-330f, -250f);
				// Example: previousGO at -100 and offset -300 give a gap of 200; with limits
				// 120..180 the board instead goes to -100 minus boardOffset.
				float actoffset = Mathf.Abs(this.previousGO.transform.position.x - offset);
				if (actoffset < Service.getInstance().f_getGameData().boardOffsetMin || actoffset > Service.getInstance().f_getGameData().boardOffsetMax)
				{
					offset = this.previousGO.transform.position.x - Service.getInstance().f_getGameData().boardOffset;
				}

				this.transform.position = new Vector3(offset, 
                                                      this.transform.position.y, this.transform.position.z);
				this.rollEventBoard();
			}
		}
		else if (this.boardIndex == 1)
		{
			if(this.transform.position.x < -260f)
			{
				// Mirror of the rightward case: below x -260 it wraps to between 250 and 330,
				// falling back to previousGO's x plus boardOffset.
				float offset = Random.Range(250f, 330f);
				
				float actoffset = Mathf.Abs(this.previousGO.transform.position.x - offset);
				if (actoffset < Service.getInstance().f_getGameData().boardOffsetMin || actoffset > Service.getInstance().f_getGameData().boardOffsetMax)
				{
					offset = this.previousGO.transform.position.x + Service.getInstance().f_getGameData().boardOffset;
				}
               

				this.transform.position = new Vector3(offset,
				                                       this.transform.position.y, this.transform.position.z);
		
				this.rollEventBoard();
			}
		}
	}
	
	public void rollEventBoard()
	{
        // A special board stays special for one pass only: the next wrap frees its type counter
        // and returns it to green without a new roll.
        if (this.boardType != BoardType.Normal_g)
        {
            // board type changed.
            this.SetToNormalBoard();
            return;
        }

        // Rolls 0–99 against cumulative percentages; for example, p_wide 10 and p_slow 5 make 0–9
        // Wide and 10–14 Slow. A chosen type whose counter is full, or that is not allowed in the
        // current mode, leaves the board green and does not fall through to another type.
        int randomEventBoard = Random.Range(0,100);



        Vo_GameData gamedata = Service.getInstance().f_getGameData();
        if (randomEventBoard < gamedata.p_wide)
        {
            if(Global_FT.BoardCount_Wide < 2)
            {
                this.boardType = BoardType.Wide;
                Global_FT.BoardCount_Wide ++;
                this.board_tk2dSprite.Play("Wide");
            }
        }
        else if (randomEventBoard < gamedata.p_wide + gamedata.p_slow)
        {
            if (Global_FT.BoardCount_Slow < 2)
            {
                this.boardType = BoardType.Slow;
                Global_FT.BoardCount_Slow++;
                this.board_tk2dSprite.Play("Slow");
            }
        }
        else if (randomEventBoard < gamedata.p_wide + gamedata.p_slow + gamedata.p_addTime)
        {
            GameManager_FT gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager_FT>();
            if (gm.gameMode != GameManager_FT.GameMode.LimitBall)
            {
                if (Global_FT.BoardCount_Time < 2)
                {
                    this.boardType = BoardType.Time;
                    Global_FT.BoardCount_Time++;
                    this.board_tk2dSprite.Play("+Time");
                }
            }
        }
        else if (randomEventBoard < gamedata.p_wide + gamedata.p_slow + gamedata.p_addTime + gamedata.p_addBall)
        {
            GameManager_FT gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager_FT>();
            if (gm.gameMode != GameManager_FT.GameMode.LimitTime)
            {
                if (Global_FT.BoardCount_AddBall < 2)
                {
                    this.boardType = BoardType.AddBall;
                    Global_FT.BoardCount_AddBall++;
                    this.board_tk2dSprite.Play("AddBall");
                }
            }
        }
        else if (randomEventBoard < gamedata.p_wide + gamedata.p_slow + gamedata.p_addTime + gamedata.p_addBall + gamedata.p_super)
        {
            // Only one Super board may be active, against two for the other special types.
            if (Global_FT.BoardCount_Super < 1)
            {
                this.boardType = BoardType.Super;
                Global_FT.BoardCount_Super++;
                this.board_tk2dSprite.Play("Super");
            }
        }
        else
        {
            // A second roll picks the colour of ordinary boards. Yellow is given only on row 0, so
            // a yellow roll elsewhere stays green, and rolls at or beyond p_n_y + p_n_r also stay
            // green.
            int randomRedGreen = Random.Range(0, 100);
            if (randomRedGreen < gamedata.p_n_y)
            {
                if (this.boardIndex == 0)
                {
                    this.boardType = BoardType.Normal_y;
                    this.board_tk2dSprite.Play("Normal_y");
                }
            }
            else if (randomRedGreen < gamedata.p_n_y + gamedata.p_n_r)
            {
                this.boardType = BoardType.Normal_r;
                this.board_tk2dSprite.Play("Normal_r");
            }
        }
    }
	
	public void GoalIn()
	{
        // Callbacks are cleared first so handlers left from earlier animations do not fire during
        // the Goal animation.
        this.board_tk2dSprite.AnimationCompleted = null;
        this.board_tk2dSprite.AnimationEventTriggered = null;

        this.board_tk2dSprite.Play("Goal");
        // Points are credited at once by type; AddBall scores nothing, while green, Wide, Slow,
        // Time and Super all score ball2Score.
        switch (boardType)
        { 
            case BoardType.Normal_y:
                Global_FT.GameScore += Service.getInstance().f_getGameData().ball2Score_y;
                break;
            case BoardType.Normal_r:
                Global_FT.GameScore += Service.getInstance().f_getGameData().ball2Score_r;
                break;
            case BoardType.AddBall:
                break;
            default:
                Global_FT.GameScore += Service.getInstance().f_getGameData().ball2Score;
                break;
        }

        GameManager_FT.Instance.updateScore();

        // The effect is applied after a 0.1 second delay, reading boardType as it is at that time.
        StartCoroutine(waitforsec_goalin(0.1f));
	}
	public IEnumerator waitforsec_goalin(float delay)
	{
		yield return new WaitForSeconds(delay);

        if (this.boardType == BoardType.Wide)
        {
            // Taking the goal frees this board's counter slot, so another Wide board can be
            // rolled.
            Global_FT.BoardCount_Wide--;
            Global_FT.time_wide = Service.getInstance().f_getGameData().time_wide;
            Global_FT.bWideState = true;

            GameObject[] objlist = GameObject.FindGameObjectsWithTag("Rim");
            for (int i = 0; i < objlist.Length; i++)
            {
                // Every object tagged Rim is told to widen; objects without OnBecomeWide are
                // skipped.
                objlist[i].SendMessage("OnBecomeWide", SendMessageOptions.DontRequireReceiver);
            }

            EventManager.NotifyOnGetPropertyBasketry(BoardType.Wide);
        }
        else if (this.boardType == BoardType.Slow)
        {
            Global_FT.BoardCount_Slow--;
            Global_FT.time_slow = Service.getInstance().f_getGameData().time_slow;
            Global_FT.bSlowState = true;

            EventManager.NotifyOnGetPropertyBasketry(BoardType.Slow);
        }
        else if (this.boardType == BoardType.Time)
        {
            Global_FT.BoardCount_Time--;
            Global_FT.PlayClip("timeget", -1);
            // Extra time is capped at the full gameTime; for example, 55 left plus addTime 10 with
            // gameTime 60 gives 60.
            Global_FT.time_game += Service.getInstance().f_getGameData().addTime;
            if (Global_FT.time_game > Service.getInstance().f_getGameData().gameTime)
            {
                Global_FT.time_game = Service.getInstance().f_getGameData().gameTime;
            }

            EventManager.NotifyOnAddTime((int)Service.getInstance().f_getGameData().addTime);
        }
        else if(this.boardType == BoardType.AddBall)
        {
            Global_FT.BoardCount_AddBall--;
            Global_FT.ballCount += Service.getInstance().f_getGameData().addBallCount;
            GameManager_FT.Instance.updateBallCount();
            EventManager.NotifyOnAddBall(Service.getInstance().f_getGameData().addBallCount);
        }
        else if (this.boardType == BoardType.Super)
        {
            GameManager_FT.Instance.SuperBall();
        }

        // Every scored board then returns to green: its animation is stopped and its callbacks
        // cleared before Normal_g plays.
        this.boardType = BoardType.Normal_g;
        this.board_tk2dSprite.AnimationCompleted = null;
        this.board_tk2dSprite.AnimationEventTriggered = null;
        if (this.board_tk2dSprite.Playing)
        {
            this.board_tk2dSprite.Stop();
        }
        this.board_tk2dSprite.Play("Normal_g");
    }

    public void SetToNormalBoard()
    {
        // Releases the counter slot of the current special type, so counters track how many boards
        // show each type; red, yellow and green hold no slot.
        if (this.boardType == BoardType.Wide)
        {
            Global_FT.BoardCount_Wide --;            
        }
        else if(this.boardType == BoardType.Slow)
        {
            Global_FT.BoardCount_Slow--;
        }
        else if (this.boardType == BoardType.Time)
        {
            Global_FT.BoardCount_Time--;            
        }
        else if (this.boardType == BoardType.AddBall)
        {
            Global_FT.BoardCount_AddBall--;
        }
        else if (this.boardType == BoardType.Super)
        {
            Global_FT.BoardCount_Super--;
        }

        this.boardType = BoardType.Normal_g;
        this.board_tk2dSprite.AnimationCompleted = null;
        this.board_tk2dSprite.AnimationEventTriggered = null;
        if (this.board_tk2dSprite.Playing)
        {
            this.board_tk2dSprite.Stop();
        }
        this.board_tk2dSprite.Play("Normal_g");
    }
}
