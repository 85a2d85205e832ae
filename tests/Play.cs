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
        typeof(Window_Menu).GetField("numTg", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
        Global_FT.GameScore = 0;
        Global_FT.boom_count = 0;
        Global_FT.time_game = 2.0f;
        Global_FT.ballCount = 0;
        Global_FT.BoardCount_Wide = Global_FT.BoardCount_Slow = Global_FT.BoardCount_Time = 0;
        Global_FT.BoardCount_AddBall = Global_FT.BoardCount_Super = 0;
        Global_FT.bSlowState = Global_FT.bSuperState = Global_FT.bWideState = false;
        output.GetStringBuilder().Clear();
        UnityEngine.Random.InitState(7);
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
        return Run("wait 0.3", "tap btn_GetGift", "tap btn_Mode", "tap " + modeButton, "tap btn_Guide", "wait 2.6");
    }

    /// <summary>Where a board of each row must stand when a high throw from x 0 leaves, to be under the ball as it falls.</summary>
    static readonly float[] Through = { -60f, 102f, -148f };

    /// <summary>
    /// Lays out the boards so that a high throw from x 0 falls through a hoop of each given row
    /// (shifted by shift) and misses the other rows, throws, and returns what was printed until
    /// the ball is down.
    /// </summary>
    public string ThrowThrough(float shift, params int[] rows)
    {
        LayBoards(shift, rows);
        return Run("press 400 420 0.02", "wait 2");
    }

    public string ThrowThrough(params int[] rows) { return ThrowThrough(0f, rows); }

    /// <summary>Lays out the boards for a high throw from x 0 through the given rows only.</summary>
    public void LayBoards(float shift, params int[] rows)
    {
        foreach (Board board in UnityEngine.Object.FindObjectsOfType<Board>())
        {
            int i = Enumerable.Range(0, 3).First(j => board.transform.parent.GetChild(j) == board.transform);
            float x = Through[board.boardIndex] + 120f * i + (rows.Contains(board.boardIndex) ? shift : 60f);
            board.transform.position = new Vector3(x > 250f ? x - 360f : x, board.transform.position.y, 0);
        }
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

    /// <summary>The open windows in what show printed, without their scale.</summary>
    public static string Windows(string shown)
    {
        string line = shown.Split('\n').Last(l => l.StartsWith("windows:"));
        return System.Text.RegularExpressions.Regex.Replace(line.Substring(8).Trim(), @" \(scale [\d.]+\)", "");
    }

    public static string Label(string name) { return Find<UILabel>(name).text; }

    public void Dispose()
    {
        Console.SetOut(original);
        if (Directory.Exists(SaveDir)) Directory.Delete(SaveDir, true);
    }
}
