/*
 * Handles a thrown ball until it is removed. Its collider is on only while it moves down, and its
 * position is clamped to the screen's left, right and bottom edges in world space. Once it falls
 * below mid-screen, its goal combo becomes boom points, and it may end a limited-ball game. A
 * ground hit starts a five-second countdown.
 */
using UnityEngine;
using System.Collections;

public class Ball : MonoBehaviour {
	
	public float Radius = 8f;
	
	public GameObject BallSprite;
	
	/// <summary>
	/// Incremented by BallGoalIn; only a count above 1 earns boom points.
	/// </summary>
	public int combo_count = 0;
	private bool bFalling = false;
	private bool bComboDisp = false;
	
	float	leftX;
	float	rightX;
	float	lowY;

	private bool destroying = false;	
	
	void Start () 
	{
		Vector3 pos1 				= new Vector3(0, 0, 0);
		Vector3 wordPos1 		= Camera.main.ScreenToWorldPoint(pos1);
		Vector3 pos2 				= new Vector3( Screen.width , 0, 0);
		Vector3 wordPos2 		= Camera.main.ScreenToWorldPoint(pos2);
		
		leftX 						= wordPos1.x;
		rightX 						= wordPos2.x;
		lowY 						= wordPos1.y;

        EventManager.OnGameStart += OnGameStart;
								
		
	}

    void OnDestroy()
    {
        EventManager.OnGameStart -= OnGameStart;
    }

    void OnGameStart()
    {
    }

	void FixedUpdate () 
	{
		// While rising the collider is off, so the ball collides only on its way down.
		if (rigidbody.velocity.y < 0)
		{
            collider.enabled = true;
            
            if (!bFalling)
            {
                bFalling = true;

                BallSprite.transform.position = new Vector3(BallSprite.transform.position.x, BallSprite.transform.position.y, -15);

            }
		}
        else
        {
            collider.enabled = false;
        }

        Vector3 ballPos = Camera.main.WorldToScreenPoint(this.transform.position);
        // This check repeats every physics step once falling, but bComboDisp allows one boom award
        // per ball. Example: boomCount_Coefficient 2 and combo_count 3 add 6, clamped to
        // boomCount_Max, which also shows the boom button.
        if (ballPos.y < Screen.height / 2f - 50 && bFalling)
        {
            if (combo_count > 1 && !bComboDisp)
            {
                bComboDisp = true;
                Vo_GameData gamedata = Service.getInstance().f_getGameData();
                Global_FT.boom_count += gamedata.boomCount_Coefficient * combo_count;
                if (Global_FT.boom_count >= gamedata.boomCount_Max)
                {
                    Global_FT.boom_count = gamedata.boomCount_Max;
                    EventManager.NotifyOnShowBoomBtn(true);
                }

                GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager_FT>().DispCombo(combo_count);
            }

            GameManager_FT gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager_FT>();
            if (gm.gameMode == GameManager_FT.GameMode.LimitBall || gm.gameMode == GameManager_FT.GameMode.Mix)
            {
                // The game ends when no throws are left and at most one ball remains under the
                // Balls parent.
                if (Global_FT.ballCount < 1 && GameObject.FindGameObjectWithTag("Balls").transform.childCount < 2)
                    gm.GameOver_LimitBall();
            }
        }
        
        ResetBallPosition();
	}

    public void BallGoalIn()
    {
        this.combo_count++;
    }
    
    private void ResetBallPosition()
    {
        Vector3 pos    = this.transform.position;
        
        if(pos.x < leftX)
        {
            // An out-of-range position is pushed one radius inside the edge; for example, leftX
            // -240 with Radius 8 puts x at -232.
            pos.x = leftX + Radius;
        }
        else if(pos.x > rightX)
        {
            pos.x = rightX - Radius;    
        }
        
        if(pos.y < lowY)
        {
            pos.y = lowY + Radius;      
        }
        
        this.transform.position    = pos;
    }		
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "Ground" && !destroying)
		{
			if(Character_FT.Instance.GetLastBall() != this.gameObject || Character_FT.Instance.ballCatcher.isCatched)
			{
				destroying = true;
				StartCoroutine(DestroyCoroutine());
			}
		}

	}

	IEnumerator DestroyCoroutine()
	{
		yield return new WaitForSeconds(5f);

		GameObject father = GameObject.FindGameObjectWithTag("Balls");
		// After the wait, a ball with siblings is destroyed, and a lone ball is destroyed only if
		// the catcher already holds one. With no children under the parent, the character is
		// marked as holding a ball instead.
		if(father.transform.childCount > 1)
		{
			Destroy(gameObject);
		}
		else if(father.transform.childCount == 1)
		{
			if(Character_FT.Instance.ballCatcher.isCatched)
			{
				Destroy(gameObject);
			}
		}
		else
		{
			Character_FT.Instance.ballCatcher.isCatched = true;	
			EventManager.NotifyOnCatchBall(true);
		}
        yield return null;
	}
}
