using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helper: starts the game as the example does, on a fresh save folder, after clearing the
/// static state a previous test left; runs the example's commands and returns what they printed.
/// </summary>
public class Play : IDisposable
{
    public readonly string SaveDir = Path.Combine(Path.GetTempPath(), "hoop-tests-" + Guid.NewGuid().ToString("N"));
    readonly TextWriter original = Console.Out;
    StringWriter output = new StringWriter();
    /// <summary>What the last start printed.</summary>
    public string StartOutput;

    public Play(bool editor = false)
    {
        Console.SetOut(output);
        Restart(editor);
    }

    /// <summary>A new start of the program on the same save folder.</summary>
    public void Restart(bool editor = false)
    {
        WindowManager.m_WindowList.Clear();
        WindowManager.msp_CurtWindow = ENUMWINDOWID.W_None;
        foreach (FieldInfo f in typeof(EventManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                     .Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
        {
            f.SetValue(null, null);
        }
        typeof(Window_Menu).GetField("numTg", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
        Global_FT.GameScore = 0;
        Global_FT.boom_count = 0;
        Global_FT.time_game = 2.0f;
        Global_FT.ballCount = 0;
        Global_FT.BoardCount_Wide = Global_FT.BoardCount_Slow = Global_FT.BoardCount_Time = 0;
        Global_FT.BoardCount_AddBall = Global_FT.BoardCount_Super = 0;
        Global_FT.bSlowState = Global_FT.bSuperState = Global_FT.bWideState = false;
        output.GetStringBuilder().Clear();
        Program.Start(SaveDir, editor);
        StartOutput = output.ToString();
    }

    /// <summary>Runs the commands, one a line, and returns what they printed.</summary>
    public string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands) Program.Run(command);
        return output.ToString();
    }

    /// <summary>Opens the menu's mode panel and starts a game, past the guide and the intro.</summary>
    public string StartGame(string modeButton)
    {
        return Run("wait 0.3", "tap btn_GetGift", "tap btn_Mode", "tap " + modeButton, "tap btn_Guide", "wait 1.6");
    }

    /// <summary>
    /// Puts the first board of a row at x and throws high from where the character stands, timed
    /// so that the ball falls through that board's hoop (top row at -60, middle at 102, bottom at
    /// -148 when the character stands at 0); returns what was printed until the ball is down.
    /// </summary>
    public string ThrowThrough(params (int row, float x)[] boards)
    {
        foreach ((int row, float x) in boards)
        {
            Board board = UnityEngine.Object.FindObjectsOfType<Board>().First(b => b.boardIndex == row);
            board.transform.position = new Vector3(x, board.transform.position.y, 0);
        }
        return Run("press 400 420 0.02", "wait 2.2");
    }

    /// <summary>Lets frames run until the character holds a ball again, at most the given seconds.</summary>
    public void WaitForBall(float seconds = 5f)
    {
        for (int i = 0; i < seconds * 60 && !Character_FT.Instance.ballCatcher.isCatched; i++) Run("wait 0.0167");
    }

    /// <summary>The Android side's answer to a paid purchase of that pay index.</summary>
    public static void Pay(int waresIndex)
    {
        GameObject.Find("_OSCallBack").GetComponent<Payer_OSCB>().onPaySuccess("{\"exorderno\":\"1\",\"waresIndex\":" + waresIndex + ",\"waresCount\":1,\"status\":\"1\"}");
    }

    public static T Find<T>(string name) where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>().First(c => c.name == name);
    }

    public static string Label(string name) { return Find<UILabel>(name).text; }

    public void Dispose()
    {
        Console.SetOut(original);
        if (Directory.Exists(SaveDir)) Directory.Delete(SaveDir, true);
    }
}
