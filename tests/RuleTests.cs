/*
 * Checks the rules that purchases, saves, items, scoring, throwing and layout rest on. Most tests
 * start a Play on a new save folder, change state through Service, Global_FT, GameManager_FT or
 * simulated Android callbacks, and then read counts, labels or printed window lists. Several
 * worked numbers come from a new save: two DJ_3, no DJ_1 and role R_1.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The purchases, saves and rules the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void PaidPurchasesGrantTheirGoods()
    {
        using (Play play = new Play())
        {
            Service service = Service.getInstance();
            // On a new save, pay index 1 raises DJ_1 and DJ_2 from 0 to 3 each.
            Play.Pay(1);
            Assert.Equal(3, service.p_getItemCount("DJ_1"));
            Assert.Equal(3, service.p_getItemCount("DJ_2"));
            Play.Pay(2);
            Play.Pay(3);
            Play.Pay(6);
            // Indices 2 and 3 together add five DJ_1 and five DJ_2, giving 3 + 5 = 8. Only index 6
            // adds DJ_3, taking it from 2 to 7.
            Assert.Equal(8, service.p_getItemCount("DJ_1"));
            Assert.Equal(8, service.p_getItemCount("DJ_2"));
            Assert.Equal(7, service.p_getItemCount("DJ_3"));

            // Pay index 4 unlocks role R_2 and also selects it. The printed menu must mark R_2 as
            // selected, drop its locked mark, and stop marking R_1.
            Play.Pay(4);
            string shown = play.Run("show");
            Assert.True(service.p_ownRole("R_2"));
            Assert.Equal("R_2", service.p_getCurRId());
            Assert.Contains("label R_2_selected", shown);
            Assert.DoesNotContain("label R_2_locked", shown);
            Assert.DoesNotContain("label R_1_selected", shown);
        }
    }

    [Fact]
    public void SuperPackBoughtDuringPlayResumesAndUsesOneAndCancelResumes()
    {
        using (Play play = new Play())
        {
            play.StartGame("btn_LimitTime");
            // With no rows given, every board is moved 60 units off the throw path, so stray
            // throws cannot score during the test.
            play.LayBoards(0f);
            // Spending both starting DJ_3 leaves none. Tapping Super then pauses the game rather
            // than starting the power.
            Service.getInstance().p_useItem("DJ_3", 2);
            Assert.Contains("game: LimitTime, Pause", play.Run("tap btn_Super", "show"));
            Play.Pay(6);
            Assert.Equal(GameManager_FT.GameState.Playing, GameManager_FT.Instance.gameState);
            Assert.True(Global_FT.bSuperState);
            // Pay index 6 grants five DJ_3, as in the test above. One is spent at once to start
            // Super, so the label shows 4.
            Assert.Equal("4", Play.Label("lb_SuperCount"));

            play.Run("wait 6");
            // This empties DJ_3 again, so the next tap pauses play with a time scale of 0. A
            // cancel from the Android side must set both the state and the time scale back.
            Service.getInstance().p_useItem("DJ_3", 4);
            play.Run("tap btn_Super");
            Assert.Equal(0f, Time.timeScale);
            GameObject.Find("_OSCallBack").GetComponent<Payer_OSCB>().onCancel();
            Assert.Equal(GameManager_FT.GameState.Playing, GameManager_FT.Instance.gameState);
            Assert.Equal(1f, Time.timeScale);
        }
    }

    [Fact]
    public void SavesGrantOnceKeepTheBestAndNeverGoBelowZero()
    {
        using (Play play = new Play())
        {
            Service service = Service.getInstance();
            Assert.Equal(2, service.p_getItemCount("DJ_3"));
            // Restart reuses the same save folder. The starting DJ_3 must still be 2, not 4, so
            // the grant happens only once per save.
            play.Restart();
            service = Service.getInstance();
            Assert.Equal(2, service.p_getItemCount("DJ_3"));
            Assert.Equal("R_1", service.p_getCurRId());

            service.p_setMaxScore(10);
            service.p_setMaxScore(5);
            // A lower score or a negative one never replaces the best. The best stays 10, and 11
            // must still be there after a restart reads the save.
            service.p_setMaxScore(-3);
            Assert.Equal(10, service.p_getMaxScore());
            service.p_setMaxScore(11);
            play.Restart();
            Assert.Equal(11, Service.getInstance().p_getMaxScore());

            service = Service.getInstance();
            // Asking for more than is held fails and spends nothing. Spending exactly the 2 held
            // leaves 0, after which even 1 is refused.
            Assert.False(service.p_useItem("DJ_3", 3));
            Assert.Equal(2, service.p_getItemCount("DJ_3"));
            Assert.True(service.p_useItem("DJ_3", 2));
            Assert.False(service.p_useItem("DJ_3", 1));
            Assert.Equal(0, service.p_getItemCount("DJ_3"));
        }
    }

    [Fact]
    public void ItemsAddTimeOrBallsAndRefuseUnknownOrEmpty()
    {
        using (Play play = new Play())
        {
            Service service = Service.getInstance();
            // item_useItem refuses while no DJ_1 is held.
            Assert.False(service.item_useItem("DJ_1", 1));
            service.p_receiveItem("DJ_1", 1);
            service.p_receiveItem("DJ_2", 1);
            service.p_receiveItem("DJ_3", 1);
            Global_FT.time_game = 5;
            Global_FT.ballCount = 0;
            Assert.True(service.item_useItem("DJ_1", 1));
            Assert.True(service.item_useItem("DJ_2", 1));
            // DJ_1 adds 30 seconds (5 becomes 35), and DJ_2 adds 10 balls (0 becomes 10).
            Assert.Equal(35f, Global_FT.time_game);
            Assert.Equal(10, Global_FT.ballCount);
            // DJ_3 cannot be used through item_useItem, and neither can a null id. Its count stays
            // at 3: the 2 from the new save plus the 1 received.
            Assert.False(service.item_useItem("DJ_3", 1));
            Assert.False(service.item_useItem(null, 1));
            Assert.Equal(3, service.p_getItemCount("DJ_3"));
            Assert.Equal(0, service.p_getItemCount("DJ_1"));
        }
    }

    [Fact]
    public void LotteryMarkStepsBy20UpTo100()
    {
        using (Play play = new Play())
        {
            Service service = Service.getInstance();
            int[] marks = new int[7];
            for (int i = 0; i < marks.Length; i++)
            {
                marks[i] = service.ld_showLDScore();
                service.ld_set_Num();
            }
            // The mark starts at 20 and goes up 20 on each ld_set_Num. It stops at 100 after the
            // fourth step.
            Assert.Equal(new[] { 20, 40, 60, 80, 100, 100, 100 }, marks);
        }
    }

    [Fact]
    public void RoleBonusesScaleGameTimeBallsAndSpeed()
    {
        using (Play play = new Play())
        {
            play.Run("wait 0.3", "tap btn_GetGift");
            // Pay index 5 is bought on the menu, before a mode is chosen, so its role bonus is in
            // place when the HUD opens.
            Play.Pay(5);
            // 01:15 is 75 seconds, compared with the 60-second game time in the game data checked
            // below.
            Assert.Contains("label lb_Time: 01:15", play.Run("tap btn_Mode", "tap btn_LimitTime", "show"));
            Assert.Equal(11f, Character_FT.Instance.speed, 3);
            // Leaving through the pause menu lets the ball-limited mode show its starting ball
            // count under the same role.
            play.Run("tap btn_Guide", "wait 1.6", "tap btn_Pause", "tap btn_ReturnMenu");
            Assert.Contains("label lb_BallCount: 12/10", play.Run("tap btn_LimitBall", "show"));
        }
    }

    [Fact]
    public void ComboBonusesArePaidOnePerCallOldestFirst()
    {
        using (Play play = new Play())
        {
            GameManager_FT gm = GameManager_FT.Instance;
            Global_FT.GameScore = 1;
            gm.DispCombo(3);
            gm.DispCombo(2);
            // Combos are queued, and each call to GetTotalScore pays only the oldest one. From 1,
            // the combo of 3 adds 10 to give 11, then the combo of 2 adds 5 to give 16. A third
            // call finds the queue empty.
            Assert.Equal(11, gm.GetTotalScore());
            Assert.Equal(16, gm.GetTotalScore());
            Assert.Equal(16, gm.GetTotalScore());
        }
    }

    /// <summary>
    /// Waits until the character holds a ball, presses at the given screen height for 0.02 seconds,
    /// and then follows the last ball thrown for 90 frames (about 1.5 seconds), keeping the highest
    /// y it reached. The null check stops tracking once the ball object is gone.
    /// </summary>
    static float Apex(Play play, int pressY)
    {
        play.WaitForBall();
        play.Run("wait 1", "press 400 " + pressY + " 0.02");
        GameObject ball = Character_FT.Instance.GetLastBall();
        float top = ball.transform.position.y;
        for (int i = 0; i < 90; i++)
        {
            play.Run("wait 0.0167");
            if (ball != null) top = System.Math.Max(top, ball.transform.position.y);
        }
        return top;
    }

    [Fact]
    public void ThrowHeightFollowsThePressClampedBetween35And60()
    {
        using (Play play = new Play())
        {
            play.StartGame("btn_LimitTime");
            // Boards are moved out of the way so that no hoop or board changes the flight.
            play.LayBoards(0f);
            float low = Apex(play, 250), lowClamped = Apex(play, 300), high = Apex(play, 420), highClamped = Apex(play, 470);
            // Presses at 250 and 300 reach the same height, and so do presses at 420 and 470,
            // which shows a clamp at each end. A press at 330 must land at least 10 units inside
            // the range.
            Assert.Equal(low, lowClamped, 1);
            Assert.Equal(high, highClamped, 1);
            Assert.InRange(Apex(play, 330), low + 10, high - 10);
            Assert.InRange(high - low, 60f, 90f);
        }
    }

    [Fact]
    public void GoalNeedsEntryAboveTheRimAndExitWellBelow()
    {
        using (Play play = new Play())
        {
            GameObject rim = GameObject.FindGameObjectsWithTag("Rim").First(r => r.name == "Rim");
            float y = rim.transform.position.y;
            GameObject probe = new GameObject("probe");
            BoxCollider box = probe.AddComponent<BoxCollider>();

            // Neither pair scores. The first enters only 0.5 above the rim, and the second leaves
            // only 7.5 below it.
            foreach ((float enter, float exit) in new[] { (0.5f, -20f), (1f, -7.5f) })
            {
                probe.transform.position = new Vector3(0, y + enter, 0);
                rim.SendMessage("OnTriggerEnter", box);
                probe.transform.position = new Vector3(0, y + exit, 0);
                rim.SendMessage("OnTriggerExit", box);
            }
            Assert.Equal(0, Global_FT.GameScore);

            // Entering 1 above and leaving 8 below is the case that scores one point. Calling the
            // trigger handlers directly with SendMessage skips physics altogether.
            probe.transform.position = new Vector3(0, y + 1f, 0);
            rim.SendMessage("OnTriggerEnter", box);
            probe.transform.position = new Vector3(0, y - 8f, 0);
            rim.SendMessage("OnTriggerExit", box);
            Assert.Equal(1, Global_FT.GameScore);
        }
    }

    [Fact]
    public void BoardRollsKeepTheLimitsAndModeExclusions()
    {
        using (Play play = new Play())
        {
            GameManager_FT gm = GameManager_FT.Instance;
            Board[] boards = Object.FindObjectsOfType<Board>();
            foreach (GameManager_FT.GameMode mode in new[] { GameManager_FT.GameMode.LimitBall, GameManager_FT.GameMode.LimitTime })
            {
                gm.gameMode = mode;
                var seen = new System.Collections.Generic.HashSet<Board.BoardType>();
                // Rolls 3000 times, cycling through every board. After each roll the per-type
                // counters must stay within their limits, and the Wide and Super counters must
                // match how many boards actually carry those types.
                for (int i = 0; i < 3000; i++)
                {
                    Board board = boards[i % boards.Length];
                    board.rollEventBoard();
                    seen.Add(board.boardType);
                    // The Normal_y type may only appear on the boards of row 0.
                    Assert.True(board.boardType != Board.BoardType.Normal_y || board.boardIndex == 0);
                    Assert.InRange(Global_FT.BoardCount_Wide, 0, 2);
                    Assert.InRange(Global_FT.BoardCount_Slow, 0, 2);
                    Assert.InRange(Global_FT.BoardCount_Time, 0, 2);
                    Assert.InRange(Global_FT.BoardCount_AddBall, 0, 2);
                    Assert.InRange(Global_FT.BoardCount_Super, 0, 1);
                    Assert.Equal(boards.Count(b => b.boardType == Board.BoardType.Wide), Global_FT.BoardCount_Wide);
                    Assert.Equal(boards.Count(b => b.boardType == Board.BoardType.Super), Global_FT.BoardCount_Super);
                }
                // Time boards may appear only in LimitTime, and AddBall boards only in LimitBall.
                Assert.Equal(mode == GameManager_FT.GameMode.LimitTime, seen.Contains(Board.BoardType.Time));
                Assert.Equal(mode == GameManager_FT.GameMode.LimitBall, seen.Contains(Board.BoardType.AddBall));
                Assert.Contains(Board.BoardType.Normal_y, seen);
                Assert.Contains(Board.BoardType.Normal_r, seen);
                // Every board is set back to normal before the next mode is rolled.
                foreach (Board board in boards) board.SetToNormalBoard();
            }
        }
    }

    [Fact]
    public void WindowsKeepOneCurrentWindow()
    {
        using (Play play = new Play())
        {
            play.Run("wait 0.3", "tap btn_GetGift");
            WindowManager.DisableWindow(ENUMWINDOWID.W_None);
            WindowManager.EnableWindow(ENUMWINDOWID.W_BreakRecord, true);
            Assert.Equal(ENUMWINDOWID.W_BreakRecord, WindowManager.msp_CurtWindow);
            // Opening GameOver while BreakRecord is current makes GameOver current and takes
            // BreakRecord out of the open list.
            WindowManager.EnableWindow(ENUMWINDOWID.W_GameOver, true);
            Assert.Equal(ENUMWINDOWID.W_GameOver, WindowManager.msp_CurtWindow);
            Assert.Equal("Window_Menu, Window_GameOver", Play.Windows(play.Run("show")));
            WindowManager.EnableWindow_G(false, ENUM_W_G.W_Two);
            // After EnableWindow_G(false, W_Two), opening Gift adds it alongside GameOver instead
            // of replacing it.
            WindowManager.EnableWindow(ENUMWINDOWID.W_Gift, true);
            Assert.Equal(ENUMWINDOWID.W_Gift, WindowManager.msp_CurtWindow);
            Assert.Equal("Window_Menu, Window_GameOver, Window_Gift", Play.Windows(play.Run("show")));
            // Enabling the menu while it is already open leaves the list unchanged, with no second
            // entry.
            WindowManager.EnableWindow(ENUMWINDOWID.W_Menu, true);
            Assert.Equal("Window_Menu, Window_GameOver, Window_Gift", Play.Windows(play.Run("show")));
        }
    }

    [Fact]
    public void CxorGivesBackWhatItMasked()
    {
        // The masked value must differ from the plain one and must unmask exactly, for both int
        // and float.
        Assert.NotEqual(60, Cxor.SetVal(60));
        Assert.Equal(60, Cxor.GetVal(Cxor.SetVal(60)));
        Assert.NotEqual(0.25f, Cxor.SetVal(0.25f));
        Assert.Equal(0.25f, Cxor.GetVal(Cxor.SetVal(0.25f)));
        Assert.Equal(60f, Service_GameTime());
        // The game data must give 60 seconds of game time and 3 balls for AddBall when read
        // through a clone.
        Assert.Equal(3, Factory_GameData.instance.getVo().cloneVo().addBallCount);
    }

    static float Service_GameTime()
    {
        return Factory_GameData.instance.getVo().cloneVo().gameTime;
    }
}
