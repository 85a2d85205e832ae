/*
 * Drives the game through the Play helper into three set states and checks the result of each: the
 * HUD reopened after a return to the menu, two purchases landing after the limit-time clock has
 * had 60 seconds, and a direct SDK call. Each test asserts on live objects, label text or what the
 * call printed.
 */
using UnityEngine;
using Xunit;

/// <summary>Each test covers a fault once found in the scripts and fails if that fault returns.</summary>
public class RegressionTests
{
    [Fact]
    public void TimeBonusShowsOnePopupAfterTheHudOpensAgain()
    {
        using (Play play = new Play())
        {
            play.StartGame("btn_LimitTime");
            // Pausing, going back to the menu and starting the mode again closes and reopens the
            // HUD. The wait of 1.6 seconds gets past the intro before the time bonus is sent.
            play.Run("tap btn_Pause", "tap btn_ReturnMenu", "tap btn_LimitTime", "wait 1.6");
            EventManager.NotifyOnAddTime(10);
            Assert.Single(Object.FindObjectsOfType<AddTimeUI>());
        }
    }

    [Fact]
    public void BuyingInTheBreakRecordKeepsOnePreview()
    {
        using (Play play = new Play())
        {
            play.StartGame("btn_LimitTime");
            // Sixty seconds of play uses up the limit-time clock, so both purchases arrive after
            // the game has stopped.
            play.Run("wait 60");
            Play.Pay(2);
            Play.Pay(2);
            string shown = play.Run("show");
            Assert.Single(shown.Split('\n'), l => l.StartsWith("label Preview_DJ_1"));
            Assert.Equal("10", Play.Label("lb_BRItemCount"));
        }
    }

    [Fact]
    public void VersionNameAsksForTheVersionName()
    {
        using (Play play = new Play())
        {
            // This writer replaces the one Play installed, so it captures only the SDK call's own
            // print. Dispose still restores the console the test started with.
            System.IO.StringWriter printed = new System.IO.StringWriter();
            System.Console.SetOut(printed);
            SDKInterface.instance.info_getVerName();
            Assert.Equal("android: info_getVerName()\n", printed.ToString());
        }
    }
}
