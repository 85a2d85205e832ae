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
            string shown = play.Run("show");
            Assert.Contains("windows: Window_Menu", shown);
            Assert.Equal("0", Play.Label("lb_MaxScore"));
            Assert.Contains("btn_SoundOn", shown);
            Assert.Contains("label R_1_selected", shown);
            Assert.Contains("label R_2_locked", shown);
            Assert.Contains("label R_3_locked", shown);
            Assert.DoesNotContain("label R_1_locked", shown);

            Assert.Contains("windows: Window_Menu, Window_Gift", play.Run("wait 0.3", "show"));
            Assert.Contains("windows: Window_Menu\n", play.Run("tap btn_GetGift", "show"));

            play.Restart();
            Assert.Contains("windows: Window_Menu\n", play.Run("wait 0.5", "show"));
        }
    }
}
