/*
 * Drives the player character: reads mouse input in the editor and touch input elsewhere, moves
 * the character sideways, picks its animation, and launches ball objects with an upward physics
 * impulse. Control flows from Update into either a shot (ThrowBallByMode then ThrowBall) or
 * movement (IsCloseToTheEdge then AnimProcess). Animation-complete callbacks return the state to
 * Idle. The state that ties these together is animState, time_throw and ballCatcher.isCatched.
 * Role selection happens on the game-start event and again in reset, which swap which of three
 * animators is active. Boom spawns a timed spread of balls through coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Character_FT : MonoBehaviour
{
    /// <summary>
    /// Update skips all movement while the state is Shoot. Only AnimDone_Shoot sets it back to
    /// Idle, so movement stays locked until the shoot clip finishes.
    /// </summary>
    public enum AnimState
    { 
        Idle,
        Run,
        Shoot,
        Turn,
    }

	/// <summary>
	/// Shot cooldown in seconds, counted down only while the game is Playing. A throw needs it
	/// below zero, so starting at 1 blocks shots for the first second of play.
	/// </summary>
	float time_throw = 1f;

    public GameObject ball;
    public GameObject mousepoint;
    /// <summary>
    /// Most recently spawned ball, from either a throw or a Boom coroutine; GetLastBall returns it.
    /// </summary>
    private GameObject clone;
    public GameObject objSprite;
    public tk2dSpriteAnimator tk2dSprite_char;
    public tk2dSpriteAnimator role1Animator;
    public tk2dSpriteAnimator role2Animator;
    public tk2dSpriteAnimator role3Animator;
    public GameObject objCharacter;
    public GameObject pauseBtn;
    public GameObject boomBtn;
    public ParticleSystem runEffect;
    public GameObject shootEffectPrefab;
	
    public AnimState animState;
    public BallCatcher ballCatcher;
    /// <summary>
    /// Overwritten by resetRoleSpeed on game start, so the inspector value only matters before that
    /// event.
    /// </summary>
    public float speed = 10.0f;
    /// <summary>
    /// Assigned in Start, so Instance is null until this component's Start has run.
    /// </summary>
    private static Character_FT _instance;
    public static Character_FT Instance
    {
        get
        {
            return _instance;
        }
    }

	// Use this for initialization
	void Start () 
    {
        _instance = this;
        // The event is static and outlives this object, so OnDestroy removes the handler again.
        EventManager.OnGameStart += OnGameStart;
	}

    void OnDestroy()
    {
        EventManager.OnGameStart -= OnGameStart;
    }

    void OnGameStart()
    {
        // Exactly one of the three role animators is left active and becomes the target of every
        // later Play call and facing rotation. Any other id leaves the previous animator in place.
        switch (Service.getInstance().p_getCurRId())
        {
            case R.RoleId.R_1:
                tk2dSprite_char = role1Animator;
                objSprite = role1Animator.gameObject;
                role1Animator.gameObject.SetActive(true);
                role2Animator.gameObject.SetActive(false);
                role3Animator.gameObject.SetActive(false);
                break;
            case R.RoleId.R_2:
                tk2dSprite_char = role2Animator;
                objSprite = role2Animator.gameObject;
                role1Animator.gameObject.SetActive(false);
                role2Animator.gameObject.SetActive(true);
                role3Animator.gameObject.SetActive(false);
                break;
            case R.RoleId.R_3:
                tk2dSprite_char = role3Animator;
                objSprite = role3Animator.gameObject;
                role1Animator.gameObject.SetActive(false);
                role2Animator.gameObject.SetActive(false);
                role3Animator.gameObject.SetActive(true);
                break;
        }

        resetRoleSpeed();
    }

    public void resetRoleSpeed()
    {
        // Base speed scaled by the role's bonus, e.g. speedBase 10 and addSpeed 0.2 give 10 * 1.2
        // = 12.
        speed = Service.getInstance().f_getGameData().speedBase;
        Vo_Role vo = Service.getInstance().f_getVo_VoRole(Service.getInstance().p_getCurRId());
        speed = speed * (1 + vo.addSpeed);
    }

	// Update is called once per frame
	void Update () 
    {
        if (GameManager_FT.Instance.gameState != GameManager_FT.GameState.Playing)
        {
            return;
        }

		time_throw -= Time.deltaTime;

        float translation = 0.0f;

        Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);

		// Mouse input.
        if (Application.isEditor)
        {
            // A shot needs a fresh click, an expired cooldown and a caught ball. A click on the
            // pause button ends this frame's Update early, skipping movement too.
            if (Input.GetMouseButtonDown(0) && time_throw < 0f && ballCatcher.isCatched)
            {
                if (UICamera.IsPressed(pauseBtn))
                {
                    return;
                }

                Vector3 screenSpace = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -30));

                // The upper half of the screen shoots.
                if (Input.mousePosition.y >= Screen.height / 2f)
                {                    
                    mousepoint.transform.position = new Vector3(objSprite.transform.position.x, screenSpace.y, -30);

                    // In super state the ball is never marked as released, so the player can keep
                    // shooting every 0.2 s. Otherwise the ball counts as gone until it is caught
                    // again, and the cooldown is 1 s.
                    if (Global_FT.bSuperState)
                    {
                        time_throw = 0.2f;
                    }
                    else
                    {
                        ballCatcher.isCatched = false;
                        EventManager.NotifyOnCatchBall(false);
					    time_throw = 1f;
                    }

                    animState = AnimState.Shoot;
                    // Clearing the event callback and setting the completion handler before Play
                    // ensures AnimDone_Shoot fires for this clip and unlocks movement.
                    tk2dSprite_char.AnimationCompleted = AnimDone_Shoot;
                    tk2dSprite_char.AnimationEventTriggered = null;
                    tk2dSprite_char.Play("Shoot");

                    if (Service.getInstance().p_getCurRId() == R.RoleId.R_3)  // hero3 shoot effect
                    {
                        Instantiate(shootEffectPrefab, transform.position, Quaternion.identity);
                    }

                    // stop run effect
                    if (runEffect.isPlaying)
                    {
                        runEffect.Stop();
                    }

                    // Resets the facing so the shot is drawn unmirrored, whichever way the
                    // character was running.
                    objSprite.transform.eulerAngles = new Vector3(0, 0, 0);

                    ThrowBallByMode(screenSpace.y);
	    		}
            }
            
            if (animState != AnimState.Shoot)
            {
                // Keyboard axis first; holding the mouse in the lower half overrides it with full
                // speed, left or right by screen side.
                translation = Input.GetAxis("Horizontal") * speed;

                if (Input.GetMouseButton(0))
                {
                    if (Input.mousePosition.y < Screen.height / 2f)
                    {
                        if (UICamera.IsPressed(boomBtn))
                        {
                            return;
                        }

                        // The bottom half of the screen is ok.
                        if (Input.mousePosition.x < Screen.width / 2f)
                        {
                            translation = -1 * speed;
                        }
                        else
                        {
                            translation = 1 * speed;
                        }
                    }
                }

                // Is close to the edge
                if (IsCloseToTheEdge(translation))
                {
                    translation = 0;
                }

                // Scaled per frame, e.g. speed 10 at 0.016 s per frame gives 10 * 0.016 * 20 = 3.2
                // units this frame.
                translation *= Time.deltaTime * 20;

                transform.Translate(translation, 0, 0);

                // Keeps the aim marker's X locked to the character while its Y stays at the last
                // aim height.
                mousepoint.transform.localPosition = new Vector3(transform.localPosition.x, mousepoint.transform.localPosition.y, mousepoint.transform.localPosition.z);

                AnimProcess(translation);
            }
        }
        else  // ipad model
        {
            int touchCount = Input.touchCount;

            // Each lower-half touch overwrites translation, so when several are held the last one
            // in the list decides direction. The continue stops a movement touch from also
            // counting as a shot.
            for (int i = 0; i < touchCount; i++)
            {
                Touch t = Input.GetTouch(i);

                if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary)
                {
                    Vector3 pos = new Vector3(t.position.x, t.position.y, 0f);

                    // move role
                    if (pos.y < Screen.height / 2f)
                    {
                        // Ends the whole Update, so no touch after this one is processed this
                        // frame.
                        if (UICamera.IsPressed(boomBtn))
                        {
                            return;
                        }

                        if (pos.x < Screen.width / 2f)
                        {
                            translation = -1 * speed;
                        }
                        else
                        {
                            translation = 1 * speed;
                        }

                        // Is close to the edge
                        if (IsCloseToTheEdge(translation))
                        {
                            translation = 0;
                        }

                        continue;
                    }

                    // Shoot
                    if (t.phase == TouchPhase.Began && time_throw < 0f && ballCatcher.isCatched)
                    {
                        if (UICamera.IsPressed(pauseBtn))
                        {
                            return;
                        }

                        pos = new Vector3(t.position.x, t.position.y, 0f);
                        Vector3 screenSpace = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(pos.x, pos.y, -30));

                        mousepoint.transform.position = new Vector3(objSprite.transform.position.x, screenSpace.y, -30);

                        if (Global_FT.bSuperState)
                        {
                            time_throw = 0.2f;
                        }
                        else
                        {
                            ballCatcher.isCatched = false;
                            EventManager.NotifyOnCatchBall(false);
                            time_throw = 1f;
                        }

                        animState = AnimState.Shoot;
                        tk2dSprite_char.AnimationCompleted = AnimDone_Shoot;
                        tk2dSprite_char.AnimationEventTriggered = null;
                        tk2dSprite_char.Play("Shoot");

                        if (Service.getInstance().p_getCurRId() == R.RoleId.R_3)  // hero3 shoot effect
                        {
                            Instantiate(shootEffectPrefab, transform.position, Quaternion.identity);
                        }

                        // stop run effect
                        if (runEffect.isPlaying)
                        {
                            runEffect.Stop();
                        }

                        objSprite.transform.eulerAngles = new Vector3(0, 0, 0);

                        ThrowBallByMode(screenSpace.y);
                    }
                }
            }

            // Movement is applied once after all touches, using the translation left by the last
            // lower-half touch, or zero if there was none.
            if (animState != AnimState.Shoot)
            {
                translation *= Time.deltaTime * 20;

                transform.Translate(translation, 0, 0);

                mousepoint.transform.localPosition = new Vector3(transform.localPosition.x, mousepoint.transform.localPosition.y, mousepoint.transform.localPosition.z);

                AnimProcess(translation);
            }
        }
	}

    /// <summary>
    /// True when moving toward a screen side and the character is within 15 world units of that
    /// side's world X at the bottom of the main camera's view. Zero translation always returns
    /// false.
    /// </summary>
    bool IsCloseToTheEdge(float translation)
    {
        bool isClose = false;

        if (translation < 0)
        {
            // Calculate the position in world center of the bottom left corner.
            Vector3 screenSpace = new Vector3(0f, 0f, 0);
            Vector3 worldSpace = Camera.main.ScreenToWorldPoint(screenSpace);

            // Calculate the position in world center of the current object.
            Vector3 cv = this.transform.position;

            // Check if you are near the left edge of the screen.
            if (cv.x < worldSpace.x + 15)
            {
                isClose = true;
            }
        }
        else if (translation > 0)
        {
            // Calculate the position in world center of the lower right corner.
            Vector3 screenSpace = new Vector3(Screen.width, 0f, 0);
            Vector3 worldSpace = Camera.main.ScreenToWorldPoint(screenSpace);
            
            // Check if you are near the right edge of the screen.
            if (this.transform.position.x > worldSpace.x - 15)
            {
                isClose = true;
            }
        }

        return isClose;
    }

    /// <summary>
    /// Puts the character back at local X 0 with the marker at its origin. Listeners see a
    /// released-ball notification followed by a caught-ball one, so the round starts holding the
    /// ball.
    /// </summary>
    public void reset()
    {
        ballCatcher.isCatched = false;
        EventManager.NotifyOnCatchBall(false);

        transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
        mousepoint.transform.localPosition = new Vector3(0, 0, mousepoint.transform.localPosition.z);

        animState = AnimState.Idle;

        ballCatcher.isCatched = true;
        EventManager.NotifyOnCatchBall(true);

        switch (Service.getInstance().p_getCurRId())
        {
            case R.RoleId.R_1:
                tk2dSprite_char = role1Animator;
                objSprite = role1Animator.gameObject;
                role1Animator.gameObject.SetActive(true);
                role2Animator.gameObject.SetActive(false);
                role3Animator.gameObject.SetActive(false);
                break;
            case R.RoleId.R_2:
                tk2dSprite_char = role2Animator;
                objSprite = role2Animator.gameObject;
                role1Animator.gameObject.SetActive(false);
                role2Animator.gameObject.SetActive(true);
                role3Animator.gameObject.SetActive(false);
                break;
            case R.RoleId.R_3:
                tk2dSprite_char = role3Animator;
                objSprite = role3Animator.gameObject;
                role1Animator.gameObject.SetActive(false);
                role2Animator.gameObject.SetActive(false);
                role3Animator.gameObject.SetActive(true);
                break;
        }

        // Plays directly and leaves any completion handler that was assigned earlier untouched.
        tk2dSprite_char.Play("IdleWithBall");

    }

    /// <summary>
    /// The input is the per-frame distance after scaling, so the ±0.1 thresholds apply to units per
    /// frame, not to speed.
    /// </summary>
    void AnimProcess(float translation)
    {
        if (translation > 0.1f)
        {
            animState = AnimState.Run;

            // Right
            objSprite.transform.eulerAngles = new Vector3(0, 180, 0);

            // run effect
            if (Service.getInstance().p_getCurRId() == R.RoleId.R_2)
            {
                runEffect.transform.eulerAngles = new Vector3(0, -90, 0);

                if (!runEffect.isPlaying)
                {
                    runEffect.Play();
                }
            }
            else
            {
                if (runEffect.isPlaying)
                {
                    runEffect.Stop();
                }
            }

            if (ballCatcher.isCatched)
            {
                tk2dSprite_char.Play("RunWithBall");
            }
            else
            {
                tk2dSprite_char.Play("Run");
            }
        }
        else if (translation < -0.1f)
        {
            animState = AnimState.Run;
            objSprite.transform.eulerAngles = new Vector3(0, 0, 0);

            // run effect
            if (Service.getInstance().p_getCurRId() == R.RoleId.R_2)
            {
                runEffect.transform.eulerAngles = new Vector3(0, 90, 0);

                if (!runEffect.isPlaying)
                {
                    runEffect.Play();
                }
            }
            else
            {
                if (runEffect.isPlaying)
                {
                    runEffect.Stop();
                }
            }

            if (ballCatcher.isCatched)
            {
                tk2dSprite_char.Play("RunWithBall");
            }
            else
            {
                tk2dSprite_char.Play("Run");
            }
        }

        // Reached when the state is still Run but this frame's movement is near zero. This plays
        // the turn clip once; its completion handler brings the state to Idle. Because the state
        // becomes Turn, later still frames do not restart it.
        if (animState == AnimState.Run && translation < 0.1f && translation > -0.1f)
        {
            animState = AnimState.Turn;
            tk2dSprite_char.AnimationCompleted = AnimDone_Turn;
            tk2dSprite_char.AnimationEventTriggered = null;
            if (ballCatcher.isCatched)
            {
                tk2dSprite_char.Play("TurnWithBall");
            }
            else
            {
                tk2dSprite_char.Play("Turn");
            }
        }

    }

    /// <summary>
    /// Clears both callbacks so later clips on this animator do not call back here. It then faces
    /// the sprite left, shows idle with or without the ball, and stops the run effect.
    /// </summary>
    void AnimDone_Turn(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clipId)
    {
        tk2dSprite_char.AnimationCompleted = null;
        tk2dSprite_char.AnimationEventTriggered = null;

        if (tk2dSprite_char.Playing)
        {
            tk2dSprite_char.Stop();
        }

        objSprite.transform.eulerAngles = new Vector3(0, 0, 0);

        if (ballCatcher.isCatched)
        {
            tk2dSprite_char.Play("IdleWithBall");
        }
        else
        {
            tk2dSprite_char.Play("Idle");
        }

        // stop run effect
        if (runEffect.isPlaying)
        {
            runEffect.Stop();
        }

        animState = AnimState.Idle;
    }

    /// <summary>
    /// Sets the state back to Idle, which lets Update apply movement again.
    /// </summary>
    void AnimDone_Shoot(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        tk2dSprite_char.AnimationCompleted = null;
        tk2dSprite_char.AnimationEventTriggered = null;

        if (tk2dSprite_char.Playing)
        {
            tk2dSprite_char.Stop();
        }

        if (ballCatcher.isCatched)
        {
            tk2dSprite_char.Play("IdleWithBall");
        }
        else
        {
            tk2dSprite_char.Play("Idle");
        }

        animState = AnimState.Idle;
    }

    // 扔球
    void ThrowBallByMode(float y_pos)
    {
        // In LimitBall or Mix mode each throw uses one ball; with none left, nothing is launched,
        // though the shoot animation and cooldown already ran. Other modes throw without limit.
        GameManager_FT gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager_FT>();

        // ball count mode
        if (gm.gameMode == GameManager_FT.GameMode.LimitBall || gm.gameMode == GameManager_FT.GameMode.Mix)
        {
            // current ball count > 0
            if (Global_FT.ballCount > 0)
            {
                Global_FT.ballCount--;
                gm.updateBallCount();

                ThrowBall(y_pos);
            }
        }
        else  // time mode
        {
            ThrowBall(y_pos);
        }
    }

    void ThrowBall(float y_pos)
    {
        // limit max
        if (y_pos > 60f)
        {
            y_pos = 60f;
        }
        
        // limit min
        if (y_pos < 35f)
        {
            y_pos = 35f;
        }
        
        // Effect
        Global_FT.PlayClip("ballshoot", -1);
        clone = Instantiate(
            ball,
            new Vector3(transform.position.x, transform.position.y + 3f, -20),
            transform.rotation) as GameObject;
        
        GameObject father = GameObject.FindGameObjectWithTag("Balls");
        clone.transform.parent = father.transform;
        clone.rigidbody.isKinematic = false;

        // Impulse grows with aim height: y 35 gives 355 * (24.5 + 35) / 73 ≈ 289, y 60 gives 355 *
        // (42 + 35) / 73 ≈ 374.
        clone.rigidbody.AddForce(
            new Vector3 (
                0,
                355f * (y_pos * 0.7f + 35f) / 73,
                0
        ), ForceMode.Impulse);
    }

    public void Boom()
    {
        // The boom button is hidden even when the charge is too low and the method returns.
        EventManager.NotifyOnShowBoomBtn(false);
        
        if (Global_FT.boom_count < Service.getInstance().f_getGameData().boomCount_Max)
        {
            return;
        }
        
        Global_FT.boom_count = 0;
        Global_FT.PlayClip("boom_fallingballs", -1);
        
        // Ten coroutines, 0.05 s apart, each launch one ball.
        StartCoroutine(waitforsec_boom(0.0f));
        StartCoroutine(waitforsec_boom(0.05f));
        StartCoroutine(waitforsec_boom(0.1f));
        StartCoroutine(waitforsec_boom(0.15f));
        StartCoroutine(waitforsec_boom(0.2f));
        StartCoroutine(waitforsec_boom(0.25f));
        StartCoroutine(waitforsec_boom(0.3f));
        
        StartCoroutine(waitforsec_boom(0.35f));
        StartCoroutine(waitforsec_boom(0.4f));
        StartCoroutine(waitforsec_boom(0.45f));
    }

    public IEnumerator waitforsec_boom (float delay)
    {
        yield return new WaitForSeconds(delay);

        // X is 140 - (delay + 0.05) * 500, so delay 0 gives 115 and each step moves 25 left, down
        // to -110 at 0.45. The result is a right-to-left sweep of balls, each pushed up with a
        // fixed 370 impulse.
        clone = Instantiate(
            ball,
            new Vector3 (140 - (delay + 0.05f) * 20f * 25, transform.position.y + 3f, -20),
            transform.rotation) as GameObject;
        
        GameObject father = GameObject.FindGameObjectWithTag("Balls");
        clone.transform.parent = father.transform;
        clone.rigidbody.isKinematic = false;
        
        clone.rigidbody.AddForce(
            new Vector3 (
                0,
                370f,
                0
            ), ForceMode.Impulse);
    }

    public GameObject GetLastBall()
    {
        return clone;
    }
}
