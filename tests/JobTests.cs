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
            Assert.Contains("windows: Window_Menu\n", shown);
            Assert.Equal("0", Play.Label("lb_MaxScore"));
            Assert.Contains("btn_SoundOn", shown);
            Assert.Contains("label R_1_selected", shown);
            Assert.Contains("label R_2_locked", shown);
            Assert.Contains("label R_3_locked", shown);
            Assert.DoesNotContain("label R_1_locked", shown);

            Assert.Contains("label Preview_R_1(Clone): Rookie", play.Run("wait 0.3", "show"));
            Assert.Contains("windows: Window_Menu\n", play.Run("tap btn_GetGift", "show"));

            play.Restart();
            Assert.Contains("windows: Window_Menu\n", play.Run("wait 0.5", "show"));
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
            Assert.DoesNotContain("initTG", play.Run("tap btn_Mode", "tap btn_CloseMode"));

            Assert.Contains("label lb_Rule", play.Run("tap btn_Rule", "show"));
            Assert.DoesNotContain("label lb_Rule", play.Run("tap btn_CloseRule", "show"));

            Assert.Contains("btn_SoundOff", play.Run("tap btn_SoundOn", "show"));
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
            Assert.Contains("windows: Window_Menu, Window_Gift", offer);
            Assert.Contains("label lb_GiftRoleDes: Runs 20% faster.", offer);
            Assert.Contains("label lb_GiftPay: Unlock the Sprinter for", offer);
            play.Run("tap btn_GiftClose");
            Assert.Contains("label lb_GiftPay: Unlock the Veteran for", play.Run("tap card_R_3", "show"));
            play.Run("tap btn_GiftClose");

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
            Assert.Contains("game: LimitTime, Start, frozen", play.Run("wait 1", "show"));

            Assert.Contains("label lb_TimeIntro: 01:00", play.Run("tap btn_Guide", "show"));
            Assert.Contains("game: LimitTime, Playing", play.Run("wait 1.6", "show"));
            play.Run("wait 10");
            Assert.Equal("00:49", Play.Label("lb_Time"));

            string end = play.Run("wait 50", "show");
            Assert.Contains("windows: Window_BreakRecord\n", end);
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
            for (int left = 9; left >= 0; left--)
            {
                Assert.Contains("sound: ballshoot", play.Run("press 400 300 0.02"));
                Assert.Equal(left + "/10", Play.Label("lb_BallCount"));
                if (left > 0) play.WaitForBall();
                play.Run("wait 1");
            }
            Assert.Contains("windows: Window_BreakRecord\n", play.Run("wait 3", "show"));
        }
    }

    [Fact]
    public void MixStartsPlayStraightFromTheMenu()
    {
        using (Play play = new Play())
        {
            string started = play.Run("wait 0.3", "tap btn_GetGift", "tap btn_Mode", "tap btn_Mix", "show");
            Assert.Contains("android: evt_send(startGame)", started);
            Assert.Contains("windows: \n", started);
            Assert.Contains("game: Mix, Playing", started);
            Assert.Contains("windows: Window_BreakRecord\n", play.Run("wait 2.5", "show"));
            Assert.Contains("label lb_GiftPay: 3 Extra time and 3 Extra balls", play.Run("tap btn_BRContinue", "show"));
        }
    }

    [Fact]
    public void PressInTheBottomHalfRunsTurnsAndStopsAtTheEdge()
    {
        using (Play play = new Play())
        {
            play.StartGame("btn_LimitTime");
            Input.touches = new[] { new Touch { position = new Vector2(100, 100), phase = TouchPhase.Began } };
            Engine.Frame();
            Input.touches = new Touch[0];
            Assert.Equal("RunWithBall", Character_FT.Instance.tk2dSprite_char.CurrentClip.name);
            Assert.Contains("character: x -103.3, clip TurnWithBall", play.Run("press 100 100 0.5", "show"));
            Assert.Contains("character: x -103.3, clip IdleWithBall", play.Run("wait 0.3", "show"));
            play.Run("press 100 100 3");
            float x = Character_FT.Instance.transform.position.x;
            Assert.InRange(x, -200f, -185f);
            Assert.Contains("x 0.0", play.Run("press 700 100 0.3", "wait 0.4", "press 700 100 " + (-x / 200f - 0.3f).ToString(System.Globalization.CultureInfo.InvariantCulture), "show").Split('\n').First(l => l.StartsWith("character")).Replace("-0.0", "0.0"));

            play.Restart(true);
            play.StartGame("btn_LimitTime");
            Assert.Contains("character: x 100.0", play.Run("axis 1 0.5", "show"));
        }
    }

    [Fact]
    public void ThrownBallRisesFallsAndIsCaught()
    {
        using (Play play = new Play())
        {
            play.StartGame("btn_LimitTime");
            string thrown = play.Run("press 400 420 0.02", "show");
            Assert.Contains("sound: ballshoot", thrown);
            Assert.Contains("no ball in hand", thrown);
            Assert.DoesNotContain("ballshoot", play.Run("press 400 420 0.02"));
            Assert.Single(GameObject.FindGameObjectsWithTag("Ball"));
            Assert.Contains("ball in hand", play.Run("wait 2.4", "show"));
            Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));

            play.LayBoards(0f);
            play.Run("wait 1", "press 400 420 0.02", "press 100 100 0.5", "wait 3");
            Assert.Contains("ball: x 0.0, y -1", play.Run("show"));
            Assert.Contains("label lb_NoBall", play.Run("wait 3", "show"));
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
            UnityEngine.Object.FindObjectsOfType<Board>().First(b => b.boardIndex == 0).SetToNormalBoard();
            string goal = play.ThrowThrough(0);
            Assert.Contains("sound: goalin", goal);
            Assert.Equal("1", Play.Label("lb_Score"));

            play.WaitForBall();
            play.Run("wait 1");
            UnityEngine.Object.FindObjectsOfType<Board>().First(b => b.boardIndex == 1).boardType = Board.BoardType.Normal_r;
            play.ThrowThrough(1);
            Assert.Equal("3", Play.Label("lb_Score"));

            play.WaitForBall();
            play.Run("wait 1");
            Assert.Contains("sound: ballbounce", play.ThrowThrough(-16f, 0));

            Board top = UnityEngine.Object.FindObjectsOfType<Board>().First(b => b.boardIndex == 0);
            float before = top.transform.position.x;
            play.Run("wait 1");
            Assert.True(top.transform.position.x > before || top.transform.position.x < -240f);
        }
    }
}
