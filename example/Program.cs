/*
 * Drives the game from standard input. Main reads an optional save folder and the editor flag, and
 * Start builds the main scene and runs its first frame. Each input line then goes to Run until
 * input ends, "quit" is typed or a frame requests quit. Run turns a command into Input fields held
 * across a number of Engine.Frame calls and clears them afterwards, so the next command starts
 * with nothing held. Seconds become frame counts through Frames, and Show prints what the finders
 * return.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the host's part: loads the main scene, steps its frames, turns typed commands into taps,
/// touches, mouse, keys and axis input, and prints what the screen shows.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        bool editor = args.Contains("--editor");
        // "--save DIR" picks the save folder. Without it, or with "--save" as the last word, the
        // folder is "save"; for example "--save tmp" gives "tmp".
        int save = Array.IndexOf(args, "--save");
        Start(save >= 0 && save + 1 < args.Length ? args[save + 1] : "save", editor);
        string line;
        // The loop ends on end of input, on a quit request made during any frame, or when Run
        // returns false.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (!Run(line)) break;
        }
        return 0;
    }

    /// <summary>Loads the scene with its saves in saveDir and runs its first frame.</summary>
    public static void Start(string saveDir, bool editor)
    {
        Engine.Reset();
        // The Application fields are set before MainScene.Load, so anything that reads them while
        // the scene activates or in the first frame sees this run's editor flag and save path.
        Application.isEditor = editor;
        Application.persistentDataPath = saveDir;
        Application.quitRequested = false;
        MainScene.Load();
        Engine.Frame();
    }

    /// <summary>Runs one command; false once the program should end.</summary>
    public static bool Run(string line)
    {
        // Runs of spaces count as one separator, so a blank line has no words and is ignored
        // without stepping a frame.
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        switch (words[0])
        {
            case "tap":
                Tap(words.Length > 1 ? words[1] : "");
                break;
            case "press":
                // Too few words fall through to default, which prints the usage line and steps no
                // frame.
                if (words.Length < 4) goto default;
                Press(Number(words[1]), Number(words[2]), Frames(words[3]));
                break;
            case "axis":
                if (words.Length < 3) goto default;
                Input.horizontal = Number(words[1]);
                Step(Frames(words[2]));
                // The axis goes back to 0 after its frames, so it does not leak into later
                // commands.
                Input.horizontal = 0f;
                break;
            case "key":
                // Any "key" command sends Escape, whatever word follows it, for exactly one frame.
                Input.keyDown = KeyCode.Escape;
                Step(1);
                Input.keyDown = KeyCode.None;
                break;
            case "wait":
                if (words.Length < 2) goto default;
                Step(Frames(words[1]));
                break;
            case "show":
                // Show steps one frame before printing, so "show" also advances the game.
                Step(1);
                Show();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("commands: tap NAME | press X Y SECONDS | axis VALUE SECONDS | key escape | wait SECONDS | show | quit");
                break;
        }
        // Even a well-formed command ends the program if one of its frames requested quit.
        return !Application.quitRequested;
    }

    static float Number(string word)
    {
        float value;
        // Parsing uses the invariant culture, so "0.5" reads the same on any locale. Text that is
        // not a number counts as 0.
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0f;
    }

    static int Frames(string seconds)
    {
        // Seconds divided by the frame step are rounded to whole frames, with a floor of one. With
        // a step of 0.02, "1" gives 50 frames, while "0", a negative number or unreadable text
        // still runs 1 frame.
        return Math.Max(1, (int)Math.Round(Number(seconds) / Engine.Step));
    }

    static void Step(int frames)
    {
        // Stops early once a frame requests quit, so a long wait cannot run past a quit.
        for (int i = 0; i < frames && !Application.quitRequested; i++) Engine.Frame();
    }

    static void Tap(string name)
    {
        // Only buttons returned by FindObjectsOfType are searched. When names repeat, the first
        // one returned wins.
        UIButton button = UnityEngine.Object.FindObjectsOfType<UIButton>().FirstOrDefault(b => b.name == name);
        if (button == null)
        {
            Console.WriteLine("nothing named " + name + " is shown");
            // A frame still runs when no button matches, so every tap advances the game by one
            // frame.
            Step(1);
            return;
        }
        // pressedObject stays set through the click and the frame after it, then is cleared, so
        // code reading it in that frame sees this button.
        UICamera.pressedObject = button.gameObject;
        // With DontRequireReceiver, a button that has no OnClick handler is not an error.
        button.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        Step(1);
        UICamera.pressedObject = null;
    }

    /// <summary>A finger, or in the editor the left mouse button, held at x,y for the given frames, then lifted.</summary>
    static void Press(float x, float y, int frames)
    {
        Vector3 point = new Vector3(x, y, 0f);
        Input.mousePosition = point;
        // The loop runs frames + 1 times, holding for the given frames and lifting on the last
        // one. For 3 frames: i=0 is Began, i=1 and i=2 are Stationary, and i=3 is Ended.
        for (int i = 0; i <= frames && !Application.quitRequested; i++)
        {
            bool held = i < frames;
            if (Application.isEditor)
            {
                // In the editor, the button-down flag is true only on the first frame, and the
                // held flag is true on every frame but the last.
                Input.mouseButtonDown = i == 0;
                Input.mouseButtonHeld = held;
            }
            else
            {
                TouchPhase phase = i == 0 ? TouchPhase.Began : held ? TouchPhase.Stationary : TouchPhase.Ended;
                Input.touches = new[] { new Touch { position = point, phase = phase } };
            }
            Engine.Frame();
        }
        // Both input kinds are cleared even when quit cut the loop short.
        Input.mouseButtonDown = Input.mouseButtonHeld = false;
        Input.touches = new Touch[0];
    }

    /// <summary>Prints the open windows, the shown labels and buttons, the character, balls, boards and the game state.</summary>
    public static void Show()
    {
        // A window whose x scale is below 1 prints with that scale to two places, for example
        // "Window_Menu (scale 0.50)". Other windows print by name alone.
        Console.WriteLine("windows: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Window_Base>().Select(w =>
            w.transform.localScale.x < 1f ? string.Format(CultureInfo.InvariantCulture, "{0} (scale {1:F2})", w.name, w.transform.localScale.x) : w.name)));
        foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
        {
            Console.WriteLine("label " + label.name + ": " + label.text);
        }
        Console.WriteLine("buttons: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<UIButton>().Select(b => b.name)));
        Character_FT character = Character_FT.Instance;
        if (character != null)
        {
            tk2dSpriteAnimationClip clip = character.tk2dSprite_char.CurrentClip;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "character: x {0:F1}, clip {1}, {2}",
                character.transform.position.x, clip == null ? "none" : clip.name,
                character.ballCatcher.isCatched ? "ball in hand" : "no ball in hand"));
        }
        foreach (GameObject ball in GameObject.FindGameObjectsWithTag("Ball"))
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "ball: x {0:F1}, y {1:F1}", ball.transform.position.x, ball.transform.position.y));
        }
        // boardIndex 0, 1 and 2 name the top, middle and bottom rows, the indexes
        // MainScene.BoardRow assigns.
        string[] rows = { "top", "middle", "bottom" };
        foreach (Board board in UnityEngine.Object.FindObjectsOfType<Board>())
        {
            tk2dSpriteAnimationClip clip = board.board_tk2dSprite.CurrentClip;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "board {0}: x {1:F1}, {2}",
                rows[board.boardIndex], board.transform.position.x, clip == null ? "none" : clip.name));
        }
        GameManager_FT gm = GameManager_FT.Instance;
        if (gm != null)
        {
            // ", frozen" is added while Time.timeScale is exactly 0.
            Console.WriteLine("game: " + gm.gameMode + ", " + gm.gameState + (Time.timeScale == 0f ? ", frozen" : ""));
        }
    }
}
