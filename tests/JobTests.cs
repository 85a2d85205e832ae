/*
 * Plays the game end to end through Play, which takes text commands such as tap, wait, press, key,
 * axis and show and returns what the program printed: android: bridge calls, sound: lines, open
 * windows, labels and game, character and ball state. Play.Windows picks the window list out of
 * that text and Play.Label reads a single label. Restart begins a new run over the same save, so
 * the sound choice, items and best score carry across. Tests also write globals, board types or
 * touches directly to reach a case quickly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job the game offers, driven by the example's commands.</summary>
public class JobTests
{
    [Fact]
    public void StartOpensTheMenuAndGrantsR1Once()
    {
        using (Play play = new Play())
        {
            Assert.Contains("android: info_setSN(", play.StartOutput);
            Assert.Contains("sound: bgm", play.StartOutput);
            string shown = play.Run("show");
            Assert.Equal("Window_Menu", Play.Windows(shown));
            Assert.Equal("0", Play.Label("lb_MaxScore"));
            Assert.Contains("btn_SoundOn", shown);
            Assert.Contains("label R_1_selected", shown);
            Assert.Contains("label R_2_locked", shown);
            Assert.Contains("label R_3_locked", shown);
            Assert.DoesNotContain("label R_1_locked", shown);

            Assert.Contains("label Preview_R_1(Clone): Rookie", play.Run("wait 0.3", "show"));
            Assert.Equal("Window_Menu", Play.Windows(play.Run("tap btn_GetGift", "show")));

            // Restart keeps the save, so the second run is checked to show only the menu after a
            // comparable wait.
            play.Restart();
            Assert.Equal("Window_Menu", Play.Windows(play.Run("wait 0.5", "show")));
        }
    }

    [Fact]
    public void MenuPanelsOpenAndCloseAndTheSoundChoiceIsKept()
    {
        using (Play play = new Play())
        {
            play.Run("wait 0.3", "tap btn_GetGift");
            string opened = play.Run("tap btn_Mode", "show");
            Assert.Contains("android: initTG()", opened);
            Assert.Contains("btn_LimitTime, btn_LimitBall, btn_Mix", opened);
            Assert.DoesNotContain("btn_LimitTime", play.Run("tap btn_CloseMode", "show"));
            // Opening the mode panel a second time must not call initTG again.
            Assert.DoesNotContain("initTG", play.Run("tap btn_Mode", "tap btn_CloseMode"));

            Assert.Contains("label lb_Rule", play.Run("tap btn_Rule", "show"));
            Assert.DoesNotContain("label lb_Rule", play.Run("tap btn_CloseRule", "show"));

            Assert.Contains("btn_SoundOff", play.Run("tap btn_SoundOn", "show"));
            // The sound choice is saved: after Restart the bgm does not start and the off button
            // shows, and tapping it plays the bgm again.
            play.Restart();
            Assert.DoesNotContain("sound: bgm", play.StartOutput);
            Assert.Contains("btn_SoundOff", play.Run("show"));
            Assert.Contains("sound: bgm", play.Run("tap btn_SoundOff"));
        }
    }

    [Fact]
    public void LockedRoleCardsOfferTheRoleAndOwnedCardsSelect()
    {
        using (Play play = new Play())
        {
            play.Run("wait 0.3", "tap btn_GetGift");
            string offer = play.Run("tap card_R_2", "show");
            // A locked card opens Window_Gift above the menu, with the role's description and its
            // unlock price.
            Assert.Equal("Window_Menu, Window_Gift", Play.Windows(offer));
            Assert.Contains("label lb_GiftRoleDes: Runs 20% faster.", offer);
            Assert.Contains("label lb_GiftPay: Unlock the Sprinter for", offer);
            play.Run("tap btn_GiftClose");
            Assert.Contains("label lb_GiftPay: Unlock the Veteran for", play.Run("tap card_R_3", "show"));
            play.Run("tap btn_GiftClose");

            // Completing payment 5 through Play.Pay leaves R_3 as the current role, so it unlocks
            // and selects that role at once.
            Play.Pay(5);
            Assert.Equal("R_3", Service.getInstance().p_getCurRId());
            string selected = play.Run("tap card_R_1", "show");
            Assert.Contains("label R_1_selected", selected);
            Assert.DoesNotContain("label R_3_selected", selected);
            Assert.DoesNotContain("label R_3_locked", selected);
        }
    }

    [Fact]
    public void LimitTimeGameCountsDownToTheBreakRecord()
    {
        using (Play play = new Play())
        {
            string started = play.Run("wait 0.3", "tap btn_GetGift", "tap btn_Mode", "tap btn_LimitTime", "show");
            Assert.Contains("android: evt_send(startGame_Time)", started);
            Assert.Contains("label lb_Time: 01:00", started);
            Assert.Contains("label lb_Guide", started);
            // A second later the game is still in Start and frozen; only after btn_Guide and a
            // further 1.6 s is it Playing.
            Assert.Contains("game: LimitTime, Start, frozen", play.Run("wait 1", "show"));

            Assert.Contains("label lb_TimeIntro: 01:00", play.Run("tap btn_Guide", "show"));
            Assert.Contains("game: LimitTime, Playing", play.Run("wait 1.6", "show"));
            play.Run("wait 10");
            Assert.Equal("00:49", Play.Label("lb_Time"));

            // Running out the rest of the minute with no goal opens the break-record window alone:
            // score and best 0, a prize draw promised at 20 points, and no extra-time items.
            string end = play.Run("wait 50", "show");
            Assert.Equal("Window_BreakRecord", Play.Windows(end));
            Assert.Contains("label lb_BRScore: 0", end);
            Assert.Contains("label lb_BRBest: 0", end);
            Assert.Contains("label lb_BRLottery: Score 20 for a prize draw", end);
            Assert.Contains("label lb_BRItemCount: 0", end);
        }
    }

    [Fact]
    public void LimitBallGameEndsWhenTheLastBallIsDown()
    {
        using (Play play = new Play())
        {
            play.StartGame("btn_LimitBall");
            Assert.Equal("10/10", Play.Label("lb_BallCount"));
            play.Run("wait 1");
            // Ten shots count the balls down from 10/10 to 0/10, one per short press; WaitForBall
            // is skipped after the last, when none is left, and 3 s later the break-record window
            // opens.
            for (int left = 9; left >= 0; left--)
            {
                Assert.Contains("sound: ballshoot", play.Run("press 400 300 0.02"));
                Assert.Equal(left + "/10", Play.Label("lb_BallCount"));
                if (left > 0) play.WaitForBall();
                play.Run("wait 1");
            }
            Assert.Equal("Window_BreakRecord", Play.Windows(play.Run("wait 3", "show")));
        }
    }

    [Fact]
    public void MixStartsPlayStraightFromTheMenu()
    {
        using (Play play = new Play())
        {
            string started = play.Run("wait 0.3", "tap btn_GetGift", "tap btn_Mode", "tap btn_Mix", "show");
            Assert.Contains("android: evt_send(startGame)", started);
            // Mix opens no window and is already Playing, with the plain startGame event rather
            // than startGame_Time.
            Assert.Equal("", Play.Windows(started));
            Assert.Contains("game: Mix, Playing", started);
            Assert.Equal("Window_BreakRecord", Play.Windows(play.Run("wait 2.5", "show")));
            // Continuing from a Mix break record offers a pack of both extra time and extra balls,
            // with no role description.
            string pack = play.Run("tap btn_BRContinue", "show");
            Assert.Contains("label lb_GiftPay: 3 Extra time and 3 Extra balls", pack);
            Assert.DoesNotContain("lb_GiftRoleDes", pack);
        }
    }

    [Fact]
    public void PressInTheBottomHalfRunsTurnsAndStopsAtTheEdge()
    {
        using (Play play = new Play())
        {
            play.StartGame("btn_LimitTime");
            // Touches are written by hand for exactly one Engine.Frame and then cleared, so the
            // character sees a lone Began touch and must already show RunWithBall.
            Input.touches = new[] { new Touch { position = new Vector2(100, 100), phase = TouchPhase.Began } };
            Engine.Frame();
            Input.touches = new Touch[0];
            Assert.Equal("RunWithBall", Character_FT.Instance.tk2dSprite_char.CurrentClip.name);
            Assert.Contains("character: x -103.3, clip TurnWithBall", play.Run("press 100 100 0.5", "show"));
            Assert.Contains("character: x -103.3, clip IdleWithBall", play.Run("wait 0.3", "show"));
            play.Run("press 100 100 3");
            float x = Character_FT.Instance.transform.position.x;
            Assert.InRange(x, -200f, -185f);
            // The last press lasts -x/200 - 0.3 s, so pressing right totals -x/200 s: at x = -190
            // that is 0.95 s, expected to cover 190 units at 200 a second. A negative zero is
            // rewritten to match 0.0, and the invariant culture keeps a dot in the duration.
            Assert.Contains("x 0.0", play.Run("press 700 100 0.3", "wait 0.4", "press 700 100 " + (-x / 200f - 0.3f).ToString(System.Globalization.CultureInfo.InvariantCulture), "show").Split('\n').First(l => l.StartsWith("character")).Replace("-0.0", "0.0"));

            play.Restart(true);
            play.StartGame("btn_LimitTime");
            // Holding the axis at 1 for 0.5 s must reach x 100.0, the same 200 units a second, if
            // play starts at x 0.
            Assert.Contains("character: x 100.0", play.Run("axis 1 0.5", "show"));
        }
    }

    [Fact]
    public void ThrownBallRisesFallsAndIsCaught()
    {
        using (Play play = new Play())
        {
            play.StartGame("btn_LimitTime");
            // A press high on the screen throws: the ball leaves the hand, and a second press
            // cannot throw again while it is out.
            string thrown = play.Run("press 400 420 0.02", "show");
            Assert.Contains("sound: ballshoot", thrown);
            Assert.Contains("no ball in hand", thrown);
            Assert.DoesNotContain("ballshoot", play.Run("press 400 420 0.02"));
            Assert.Single(GameObject.FindGameObjectsWithTag("Ball"));
            // Within 2.4 s the ball is back in hand and no Ball-tagged object is left.
            Assert.Contains("ball in hand", play.Run("wait 2.4", "show"));
            Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));

            play.LayBoards(0f);
            // Thrown, then the character walks left for 0.5 s; the ball comes down at x 0.0 and
            // stays there, and 3 s later the no-ball label shows.
            play.Run("wait 1", "press 400 420 0.02", "press 100 100 0.5", "wait 3");
            Assert.Contains("ball: x 0.0, y -1", play.Run("show"));
            Assert.Contains("label lb_NoBall", play.Run("wait 3", "show"));
            // Pressing right for 0.55 s brings the character back to the ball, which it catches,
            // clearing the label.
            string caught = play.Run("press 700 100 0.55", "show");
            Assert.Contains("ball in hand", caught);
            Assert.DoesNotContain("label lb_NoBall", caught);
        }
    }

    [Fact]
    public void BallThroughAHoopScoresByTheBoardColour()
    {
        using (Play play = new Play())
        {
            play.StartGame("btn_LimitTime");
            FirstBoard(0).SetToNormalBoard();
            string goal = play.ThrowThrough(0);
            Assert.Contains("sound: goalin", goal);
            Assert.Equal("1", Play.Label("lb_Score"));

            play.WaitForBall();
            play.Run("wait 1");
            FirstBoard(1).boardType = Board.BoardType.Normal_r;
            // The row-1 board set to Normal_r takes the score from 1 to 3, so it is worth 2.
            play.ThrowThrough(1);
            Assert.Equal("3", Play.Label("lb_Score"));

            play.WaitForBall();
            play.Run("wait 1");
            // The -16 offset yields ballbounce rather than a goal.
            Assert.Contains("sound: ballbounce", play.ThrowThrough(-16f, 0));

            Board top = FirstBoard(0);
            float before = top.transform.position.x;
            play.Run("wait 1");
            // Boards keep moving: after a second the top board's x must have grown, or be below
            // -240.
            Assert.True(top.transform.position.x > before || top.transform.position.x < -240f);
        }
    }

    static Board FirstBoard(int row)
    {
        return UnityEngine.Object.FindObjectsOfType<Board>().First(b => b.boardIndex == row);
    }

    /// <summary>
    /// Only the row-0 board changes type, and each power-up below is then thrown through row 0.
    /// </summary>
    static void Make(Board.BoardType type)
    {
        FirstBoard(0).boardType = type;
    }

    [Fact]
    public void EachSpecialBoardGivesItsPowerUp()
    {
        using (Play play = new Play())
        {
            play.StartGame("btn_LimitTime");
            Make(Board.BoardType.Wide);
            play.ThrowThrough(0);
            Assert.True(Global_FT.bWideState);
            Assert.NotNull(GameObject.Find("WideBar"));
            // While wide, RingLeft's collider centre moves to x -8 and every Rim-tagged object
            // named Rim plays a Wide_Rim clip; 5 s later all of it is back, centre at 0.
            Assert.Equal(-8f, GameObject.Find("RingLeft").GetComponent<BoxCollider>().center.x);
            Assert.All(GameObject.FindGameObjectsWithTag("Rim").Where(r => r.name == "Rim"),
                r => Assert.StartsWith("Wide_Rim", r.GetComponent<tk2dSpriteAnimator>().CurrentClip.name));
            play.Run("wait 5");
            Assert.False(Global_FT.bWideState);
            Assert.Null(GameObject.Find("WideBar"));
            Assert.Equal(0f, GameObject.Find("RingLeft").GetComponent<BoxCollider>().center.x);

            play.WaitForBall();
            Make(Board.BoardType.Slow);
            play.ThrowThrough(0);
            Assert.True(Global_FT.bSlowState);
            float x = FirstBoard(0).transform.position.x;
            play.Run("wait 1");
            // Under slow state the row-0 board moves 23 to 25 units in a second.
            Assert.InRange(FirstBoard(0).transform.position.x - x, 23f, 25f);

            play.Run("wait 5");
            play.WaitForBall();
            Make(Board.BoardType.Time);
            float time = Global_FT.time_game;
            string timeGoal = play.ThrowThrough(0);
            Assert.Contains("sound: timeget", timeGoal);
            // The label announces 10 s, yet the clock is only expected to gain 7.5 to 8.5 measured
            // from before the throw, leaving about 2 s for the throw itself.
            Assert.InRange(Global_FT.time_game - time, 7.5f, 8.5f);
            Assert.Equal("Time+00:10", Play.Label("lb_AddTime"));

            play.Restart();
            play.StartGame("btn_LimitBall");
            Make(Board.BoardType.AddBall);
            play.ThrowThrough(0);
            // 10 balls, one thrown, plus 3 from the board gives 12/10.
            Assert.Equal("12/10", Play.Label("lb_BallCount"));
            Assert.Equal("+ 3", Play.Label("lb_AddBall"));

            play.WaitForBall();
            Make(Board.BoardType.Super);
            play.ThrowThrough(0);
            Assert.True(Global_FT.bSuperState);
            Assert.NotNull(GameObject.Find("SuperBar"));
            Assert.True(Character_FT.Instance.ballCatcher.isCatched);
            Assert.Equal("Super ball!", Play.Label("lb_SuperEffect"));
        }
    }

    [Fact]
    public void BallThroughSeveralHoopsPaysAComboAndAFullMeterBooms()
    {
        using (Play play = new Play())
        {
            play.StartGame("btn_LimitTime");
            play.Restart();
            play.StartGame("btn_LimitTime");
            // A throw through rows 0 and 1 makes a 2-hoop combo: +5 shown at once, the meter at
            // 20/100, and 7 on the score once a second has passed.
            string combo = play.ThrowThrough(0, 1);
            Assert.Equal("2", Play.Label("lb_ComboNum"));
            Assert.Equal("+5", Play.Label("lb_AddScore"));
            Assert.Equal("20/100", Play.Label("lb_Combo"));
            play.Run("wait 1");
            Assert.Equal("7", Play.Label("lb_Score"));
            Assert.DoesNotContain("btn_Boom", play.Run("show"));

            for (int i = 0; i < 3; i++)
            {
                play.WaitForBall();
                play.ThrowThrough(0, 1, 2);
            }
            // Three more throws through all three rows fill the meter to 100/100; btn_Boom, now
            // tapped, drops 10 balls and empties it.
            Assert.Equal("100/100", Play.Label("lb_Combo"));
            string boom = play.Run("tap btn_Boom", "wait 0.6");
            Assert.Contains("sound: boom_fallingballs", boom);
            Assert.Equal(10, GameObject.FindGameObjectsWithTag("Ball").Length);
            Assert.Equal("0/100", Play.Label("lb_Combo"));
        }
    }

    [Fact]
    public void SuperButtonSpendsAnItemOrOffersTheSuperPack()
    {
        using (Play play = new Play())
        {
            play.StartGame("btn_LimitTime");
            play.LayBoards(0f);
            Assert.Equal("2", Play.Label("lb_SuperCount"));
            Assert.Contains("android: evt_send(Super_Use)", play.Run("tap btn_Super"));
            Assert.Equal("1", Play.Label("lb_SuperCount"));
            Assert.True(Global_FT.bSuperState);
            Assert.DoesNotContain("Super_Use", play.Run("tap btn_Super"));

            play.Run("press 400 420 0.02", "wait 0.2", "press 400 420 0.02");
            // In super state a second throw 0.2 s after the first is allowed, so two balls are out
            // at once; 7 s later both are gone and the state has ended.
            Assert.Equal(2, GameObject.FindGameObjectsWithTag("Ball").Length);
            play.Run("wait 7");
            Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
            Assert.False(Global_FT.bSuperState);

            play.Run("tap btn_Super", "wait 6");
            Assert.Equal("", Play.Label("lb_SuperCount"));
            // With none left the button pauses the game and offers 5 super balls; btn_GetGift only
            // asks for payment 6, so without a completed payment the stock stays 0.
            string offer = play.Run("tap btn_Super", "show");
            Assert.Contains("game: LimitTime, Pause, frozen", offer);
            Assert.Contains("label lb_GiftPay: 5 Super balls for", offer);
            string paid = play.Run("tap btn_GetGift", "show");
            Assert.Contains("android: pay_startPay(6, 1)", paid);
            Assert.Equal("", Play.Label("lb_SuperCount"));
            Assert.Equal(0, Service.getInstance().p_getItemCount("DJ_3"));
        }
    }

    [Fact]
    public void PauseStopsTheClockAndItsMenuContinuesRestartsOrLeaves()
    {
        using (Play play = new Play())
        {
            play.StartGame("btn_LimitTime");
            play.ThrowThrough(0);
            string paused = play.Run("tap btn_Pause", "show");
            Assert.Contains("game: LimitTime, Pause, frozen", paused);
            string time = Play.Label("lb_Time");
            play.Run("wait 2");
            Assert.Equal(time, Play.Label("lb_Time"));
            Assert.Contains("game: LimitTime, Playing", play.Run("tap btn_Continue", "wait 1", "show"));
            Assert.NotEqual(time, Play.Label("lb_Time"));

            string restarted = play.Run("tap btn_Pause", "tap btn_Restart", "wait 1.6", "show");
            Assert.Contains("android: evt_send(startGame)", restarted);
            Assert.Contains("label lb_Score: 0", restarted);
            Assert.Contains("label lb_Time: 00:59", restarted);

            Assert.Equal("Window_Menu", Play.Windows(play.Run("tap btn_Pause", "tap btn_ReturnMenu", "show")));
        }
    }

    [Fact]
    public void BreakRecordContinuesWithAnItemOrClosesToTheMenu()
    {
        using (Play play = new Play())
        {
            play.StartGame("btn_LimitTime");
            play.Run("wait 60");
            // With no extra-time items, Continue opens the offer of 5; its buy button requests
            // payment 2, and only Play.Pay(2) puts 5 in stock.
            string offer = play.Run("tap btn_BRContinue", "show");
            Assert.Equal("Window_BreakRecord, Window_Gift", Play.Windows(offer));
            Assert.Contains("label lb_GiftPay: 5 Extra time for", offer);
            Assert.Contains("android: pay_startPay(2, 1)", play.Run("tap btn_GetGift"));
            Assert.Equal("0", Play.Label("lb_BRItemCount"));

            Play.Pay(2);
            Assert.Equal("5", Play.Label("lb_BRItemCount"));
            // Continuing spends one item, leaving 4 DJ_1, and waits in Window_Pause with 00:29 on
            // the clock.
            string continued = play.Run("tap btn_BRContinue", "show");
            Assert.Equal("Window_Pause", Play.Windows(continued));
            Assert.Contains("label lb_Time: 00:29", continued);
            Assert.Equal(4, Service.getInstance().p_getItemCount("DJ_1"));

            // After that time runs out, closing with a score of 0, below the 20 named for the
            // prize draw, plays failure, returns to the menu and makes no draw call.
            play.Run("wait 31");
            string closed = play.Run("tap btn_BRClose", "show");
            Assert.Contains("sound: failure", closed);
            Assert.Equal("Window_Menu", Play.Windows(closed));
            Assert.DoesNotContain("huafei_choujiang", closed);
        }
    }

    [Fact]
    public void GameOverShowsTheOldBestSavesTheNewOneAndOffersARole()
    {
        using (Play play = new Play())
        {
            play.StartGame("btn_LimitTime");
            play.Run("wait 60");
            // Setting the score to 25 directly puts it past the prize threshold of 20.
            Global_FT.GameScore = 25;
            string closed = play.Run("tap btn_BRClose", "show");
            Assert.Contains("sound: win", closed);
            Assert.Contains("android: huafei_choujiang(You scored 25 (goal 40): prize draw!)", closed);
            Assert.Equal("Window_GameOver", Play.Windows(closed));
            Assert.Contains("label lb_GOBest: 0", closed);
            // The game-over score rolls in: not yet 25 straight away, shown a second later; the
            // best still shows the old 0 while the new best is kept.
            Assert.DoesNotContain("label lb_GOScore: 25", closed);
            Assert.Contains("label lb_GOScore: 25", play.Run("wait 1", "show"));
            string offer = play.Run("wait 1.5", "show");
            Assert.Equal("Window_GameOver, Window_Gift", Play.Windows(offer));
            Assert.Contains("label lb_Name_R_2: Sprinter", offer);

            string shared = play.Run("tap btn_GiftClose", "tap btn_Share");
            Assert.Contains("screenshot: ycm_basketBall.png", shared);
            Assert.Contains("android: share(Share, My score in the hoop game, " + play.SaveDir + "/ycm_basketBall.png)", shared);
            Assert.Equal("Window_Pause", Play.Windows(play.Run("tap btn_Retry", "show")));
            Assert.Contains("game: LimitTime, Playing", play.Run("wait 1.6", "show"));
            play.Run("wait 60");
            Global_FT.GameScore = 0;
            // A later game scoring 0 leaves the best at 25, on the menu and after Restart.
            Assert.Contains("label lb_MaxScore: 25", play.Run("tap btn_BRClose", "show"));

            play.Restart();
            Assert.Equal("25", Play.Label("lb_MaxScore"));
        }
    }

    [Fact]
    public void TwoBackPressesEndTheProgram()
    {
        using (Play play = new Play())
        {
            Assert.Contains("android: goOn2Exit()", play.Run("key escape"));
            Assert.False(Application.quitRequested);
            // The second press, sent through Program.Run, is the one that sets quitRequested, and
            // Run returns false.
            Assert.False(Program.Run("key escape"));
            Assert.True(Application.quitRequested);
        }
    }
}
