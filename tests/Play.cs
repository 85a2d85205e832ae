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
        Program.Start(SaveDir, editor);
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
