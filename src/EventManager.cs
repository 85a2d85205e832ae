/*
 * A static event hub that lets game components signal each other without holding references. Each
 * event has a matching Notify method, which raises it only when it has at least one subscriber, so
 * notifying with no listeners does nothing. Handlers run synchronously on the caller, in
 * subscription order, before Notify returns.
 */
using UnityEngine;

/// <summary>
/// All members are static, so events work without an instance in the scene. They also keep handlers
/// across scenes until those handlers are removed.
/// </summary>
public class EventManager : MonoBehaviour 
{
	public delegate void OnGameReadyDelegate();
	public static event OnGameReadyDelegate OnGameReady;
    
	public delegate void OnGameStartDelegate();
	/// <summary>
	/// Character_FT subscribes here to pick its role animator and speed.
	/// </summary>
	public static event OnGameStartDelegate OnGameStart;
    
	public delegate void OnGameOverDelegate();
	public static event OnGameOverDelegate OnGameOver;
    
	public delegate void OnUpdateScoreDelegate(int score);
	public static event OnUpdateScoreDelegate OnUpdateScore;

    public delegate void OnRestartDelegate();
    public static event OnRestartDelegate OnRestart;
    
    public delegate void OnUpdateLifeDelegate();
    public static event OnUpdateLifeDelegate OnUpdateLife;
    
    public delegate void OnShowResultDelegate();
    public static event OnShowResultDelegate OnShowResult;

    public delegate void OnShowGuideDelegate();
    public static event OnShowGuideDelegate OnShowGuide;

    public delegate void OnSelectRoleDelegate();
    public static event OnSelectRoleDelegate OnSelectRole;

    public delegate void OnComboDelegate(int comboNum);
    public static event OnComboDelegate OnCombo;

    public delegate void OnUpdateAddScoreDelegate(int addScore);
    public static event OnUpdateAddScoreDelegate OnUpdateAddScore;

    public delegate void OnUpdateBallCountDelegate(int ballCount);
    public static event OnUpdateBallCountDelegate OnUpdateBallCount;

    public delegate void OnShowBoomBtnDelegate(bool isShow);
    public static event OnShowBoomBtnDelegate OnShowBoomBtn;

    public delegate void OnAddTimeDelegate(int addTime);
    public static event OnAddTimeDelegate OnAddTime;

    public delegate void OnModeStartEndDelegate();
    public static event OnModeStartEndDelegate OnModeStartEnd;
    
    public delegate void OnFinishGameDelegate();
    public static event OnFinishGameDelegate OnFinishGame;

    public delegate void OnAddBallDelegate(int addBallNum);
    public static event OnAddBallDelegate OnAddBall;
    
    public delegate void OnGetPropertyBasketryDelegate(Board.BoardType boardType);
    public static event OnGetPropertyBasketryDelegate OnGetPropertyBasketry;

    public delegate void OnUnlockRoleDelegate(string roleId);
    public static event OnUnlockRoleDelegate OnUnlockRole;

    public delegate void OnShowGuideUIDelegate(bool isShow);
    public static event OnShowGuideUIDelegate OnShowGuideUI;

    public delegate void OnCatchBallDelegate(bool isCatched);
    public static event OnCatchBallDelegate OnCatchBall;

	/// <summary>
	/// The null check avoids a NullReferenceException when no handler is attached. The same pattern
	/// repeats in every Notify method below.
	/// </summary>
	public static void NotifyOnGameReady()
	{
		if (OnGameReady != null)
		{
			OnGameReady();
		}
	}
    
	public static void NotifyOnGameStart()
	{
		if (OnGameStart != null)
		{
			OnGameStart();
		}
	}
    
	public static void NotifyOnGameOver()
	{
		if (OnGameOver != null)
		{
			OnGameOver();
		}
	}
    
	public static void NotifyOnUpdateScore(int score)
	{
		if (OnUpdateScore != null)
		{
			OnUpdateScore(score);
		}
	}

    public static void NotifyOnRestart()
    {
        if (OnRestart != null)
        {
            OnRestart();
        }
    }

    public static void NotifyOnUpdateLife()
    {
        if (OnUpdateLife != null)
        {
            OnUpdateLife();
        }
    }

    public static void NotifyOnShowResult()
    {
        if (OnShowResult != null)
        {
            OnShowResult();
        }
    }
    
    public static void NotifyOnShowGuide()
    {
        if (OnShowGuide != null)
        {
            OnShowGuide();
        }
    }
    
    public static void NotifyOnSelectRole()
    {
        if (OnSelectRole != null)
        {
            OnSelectRole();
        }
    }
    
    public static void NotifyOnCombo(int comboNum)
    {
        if (OnCombo != null)
        {
            OnCombo(comboNum);
        }
    }
    
    public static void NotifyOnUpdateAddScore(int addScore)
    {
        if (OnUpdateAddScore != null)
        {
            OnUpdateAddScore(addScore);
        }
    }

    public static void NotifyOnUpdateBallCount(int ballCount)
    {
        if (OnUpdateBallCount != null)
        {
            OnUpdateBallCount(ballCount);
        }
    }

    /// <summary>
    /// Character_FT raises this with false at the start of Boom, before checking the charge.
    /// </summary>
    public static void NotifyOnShowBoomBtn(bool isShow)
    {
        if (OnShowBoomBtn != null)
        {
            OnShowBoomBtn(isShow);
        }
    }
    public static void NotifyOnAddTime(int addTime)
    {
        if (OnAddTime != null)
        {
            OnAddTime(addTime);
        }
    }

    public static void NotifyOnModeStartEnd()
    {
        if (OnModeStartEnd != null)
        {
            OnModeStartEnd();
        }
    }

    public static void NotifyOnFinishGame()
    {
        if (OnFinishGame != null)
        {
            OnFinishGame();
        }
    }

    public static void NotifyOnAddBall(int addBallNum)
    {
        if (OnAddBall != null)
        {
            OnAddBall(addBallNum);
        }
    }
    
    public static void NotifyOnGetPropertyBasketry(Board.BoardType boardType)
    {
        if (OnGetPropertyBasketry != null)
        {
            OnGetPropertyBasketry(boardType);
        }
    }

    public static void NotifyOnUnlockRole(string roleId)
    {
        if (OnUnlockRole != null)
        {
            OnUnlockRole(roleId);
        }
    }

    public static void NotifyOnShowGuideUI(bool isShow)
    {
        if (OnShowGuideUI != null)
        {
            OnShowGuideUI(isShow);
        }
    }

    /// <summary>
    /// Raised by Character_FT when a shot releases the ball and during reset, which sends false and
    /// then true.
    /// </summary>
    public static void NotifyOnCatchBall(bool isCatched)
    {
        if (OnCatchBall != null)
        {
            OnCatchBall(isCatched);
        }
    }
}
