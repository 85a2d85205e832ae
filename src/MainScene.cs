/*
 * Builds the whole main scene in code. Load creates each root object inactive through Node, adds
 * its components and fills their public fields, and only at the end activates the roots in one
 * fixed list. Every reference is therefore set before any root switches on. BoardRow builds the
 * hoop rows, the Build methods build the five windows under Windows, and the small helpers make
 * labels, buttons and pop-ups. Objects made through Prefab are never in that list; the game copies
 * them with Instantiate.
 */
using System;
using UnityEngine;

/// <summary>
/// The game's main scene, built in code as a scene load builds it: each root object inactive, its
/// components added and its fields wired as the inspector did, then the roots activated in order.
/// Prefabs (ball, intros, pop-ups, previews) stay out of the scene; Instantiate gives live copies.
/// </summary>
public static class MainScene {

    public static void Load() {
        // Gravity is set before anything is built. Its scale matches the scene's units, where the
        // ground sits at y -120 and the top board row at y 80.
        Physics.gravity = new Vector3(0, -350f, 0);

        GameObject cameraObj = Node("Main Camera", null, 0, 0, "MainCamera");
        cameraObj.transform.localPosition = new Vector3(0, 0, -100);
        // An orthographic size of 120 gives a view 240 units tall around y 0, so the ground at y
        // -120 lies on the bottom edge.
        cameraObj.AddComponent<Camera>().orthographicSize = 120;

        GameObject global = Node("Global", null, 0, 0, "Global");
        global.AddComponent<Global_FT>();
        // Twelve child AudioSources, SoundSource1 to SoundSource12, hang under Global.
        for (int i = 1; i <= 12; i++) {
            Node("SoundSource" + i, global.transform).AddComponent<AudioSource>();
        }

        GameObject bgmObj = Node("BGM", null, 0, 0, "BGM");
        AudioSource bgmSource = bgmObj.AddComponent<AudioSource>();
        // BGM_FT is handed the AudioSource that sits on its own object.
        bgmObj.AddComponent<BGM_FT>().AudioSource_BGM = bgmSource;

        GameObject service = Node("_0InitService", null);
        service.AddComponent<Service>();

        GameObject sdk = Node("SDKInterface", null);
        sdk.AddComponent<SDKInterface>();

        GameObject controller = Node("GameController", null, 0, 0, "GameController");
        GameManager_FT gm = controller.AddComponent<GameManager_FT>();
        gm.bg = Node("Bg", controller.transform);
        gm.superBg = Node("SuperBg", controller.transform);
        Node("Circle", gm.superBg.transform).AddComponent<Circle>();
        // SuperBg and its Circle child are switched off here, so they stay hidden even after
        // GameController is activated.
        gm.superBg.SetActive(false);
        gm.timebar_wide = Node("WideBar", controller.transform);
        gm.timebar_widegauge = Node("WideGauge", controller.transform);
        gm.timebar_slow = Node("SlowBar", controller.transform);
        gm.timebar_slowgauge = Node("SlowGauge", controller.transform);
        gm.timebar_super = Node("SuperBar", controller.transform);
        gm.timebar_supergauge = Node("SuperGauge", controller.transform);
        // All six time bars and gauges start hidden in the same way.
        foreach (GameObject bar in new[] { gm.timebar_wide, gm.timebar_widegauge, gm.timebar_slow, gm.timebar_slowgauge, gm.timebar_super, gm.timebar_supergauge }) {
            bar.SetActive(false);
        }
        // The rows sit at y 80, 40 and 0 with indexes 0, 1 and 2. Index 1 alone gets the other
        // wrap order in BoardRow.
        gm.board_top = BoardRow("Top", controller.transform, 80, 0);
        gm.board_middle = BoardRow("Middle", controller.transform, 40, 1);
        gm.board_bottom = BoardRow("Bottom", controller.transform, 0, 2);

        GameObject balls = Node("Balls", null, 0, 0, "Balls");

        GameObject ground = Node("Ground", null, 0, -120, "Ground");
        // The ground is a 440 by 20 box at y -120.
        ground.AddComponent<BoxCollider>().size = new Vector3(440, 20, 10);

        GameObject leftWall = Node("LeftWall", null);
        leftWall.AddComponent<BoxCollider>().size = new Vector3(10, 240, 10);
        // Both walls start at the origin with 240-tall boxes; wallSide tells each AdjustWall which
        // edge it belongs to.
        leftWall.AddComponent<AdjustWall>().wallSide = WallSide.left;
        GameObject rightWall = Node("RightWall", null);
        rightWall.AddComponent<BoxCollider>().size = new Vector3(10, 240, 10);
        rightWall.AddComponent<AdjustWall>().wallSide = WallSide.right;

        GameObject mousePoint = Node("MousePoint", null, 0, -90);

        // The character starts at (0, -90), the same point as MousePoint.
        GameObject characterObj = Node("Character", null, 0, -90);
        Character_FT character = characterObj.AddComponent<Character_FT>();
        character.mousepoint = mousePoint;
        // Each role gets its own animator with freshly made clips. Role 1 stays active and plays
        // IdleWithBall, while roles 2 and 3 are hidden.
        character.role1Animator = Animator(Node("Role_R_1", characterObj.transform), CharacterClips());
        character.role2Animator = Animator(Node("Role_R_2", characterObj.transform), CharacterClips());
        character.role3Animator = Animator(Node("Role_R_3", characterObj.transform), CharacterClips());
        character.role2Animator.gameObject.SetActive(false);
        character.role3Animator.gameObject.SetActive(false);
        character.role1Animator.Play("IdleWithBall");
        // tk2dSprite_char and objSprite both start on role 1's animator; Program.Show reads the
        // current clip from tk2dSprite_char.
        character.tk2dSprite_char = character.role1Animator;
        character.objSprite = character.role1Animator.gameObject;
        character.objCharacter = characterObj;
        character.runEffect = Node("RunEffect", characterObj.transform).AddComponent<ParticleSystem>();
        character.runEffect.loop = true;
        // The run effect loops, but it does not start on its own when activated.
        character.runEffect.playOnAwake = false;
        GameObject catcher = Node("BallCatcher", characterObj.transform);
        BoxCollider catcherBox = catcher.AddComponent<BoxCollider>();
        catcherBox.isTrigger = true;
        // The catcher is a 24 by 44 trigger box on a child of the character.
        catcherBox.size = new Vector3(24, 44, 10);
        character.ballCatcher = catcher.AddComponent<BallCatcher>();

        GameObject shootEffect = Prefab("ShootEffect");
        shootEffect.AddComponent<ParticleSystem>().duration = 0.5f;
        // The shoot effect is a prefab lasting 0.5 that carries CFX_AutoDestructShuriken.
        shootEffect.AddComponent<CFX_AutoDestructShuriken>();
        character.shootEffectPrefab = shootEffect;

        GameObject ball = Prefab("Ball");
        // The tag "Ball" is what Program.Show searches for, so live copies of this prefab are
        // printed. The prefab also gets layer 15, a kinematic Rigidbody, a 16 by 16 box and a
        // BallSprite child.
        ball.tag = "Ball";
        ball.layer = 15;
        ball.AddComponent<Rigidbody>().isKinematic = true;
        ball.AddComponent<BoxCollider>().size = new Vector3(16, 16, 10);
        ball.AddComponent<Ball>().BallSprite = Node("BallSprite", ball.transform);
        character.ball = ball;

        GameObject uiRoot = Node("UI Root", null);
        GameObject windowsObj = Node("Windows", uiRoot.transform);
        windowsObj.AddComponent<Windows>().ui = windowsObj;

        // The previews are prefabs shared between windows. dj1 and dj2 go to both the break-record
        // and gift windows, and dj3 only to the gift window.
        GameObject dj1 = Preview("Preview_DJ_1", "Extra time");
        GameObject dj2 = Preview("Preview_DJ_2", "Extra balls");
        GameObject dj3 = Preview("Preview_DJ_3", "Super ball");

        BuildMenu(windowsObj.transform);
        Window_Pause pause = BuildPause(windowsObj.transform);
        // These fields come from the pause window, so BuildPause must run before these two lines.
        character.pauseBtn = pause.pauseBtn;
        character.boomBtn = pause.boomBtn.gameObject;
        BuildBreakRecord(windowsObj.transform, dj1, dj2);
        BuildGameOver(windowsObj.transform);
        BuildGift(windowsObj.transform, dj1, dj2, dj3);

        // This list names every root that Node made with a null parent in Load. A new root must be
        // added here, or it stays inactive for the whole run.
        foreach (GameObject root in new[] { cameraObj, global, bgmObj, service, sdk, controller, balls, ground, leftWall, rightWall, mousePoint, characterObj, uiRoot }) {
            root.SetActive(true);
        }
    }

    static GameObject BoardRow(string row, Transform parent, float y, int index) {
        // Each row holds three boards at x -180, -60 and 60 (from -180 + 120 * i). Each board has
        // a centre Rim trigger and two rings at x ±14, all at y -10 and all tagged "Rim".
        GameObject rowObj = Node("Row_" + row, parent, 0, y);
        Board[] boards = new Board[3];
        for (int i = 0; i < 3; i++) {
            GameObject boardObj = Node("Board_" + row + "_" + (i + 1), rowObj.transform, -180 + 120 * i, 0);
            tk2dSpriteAnimator boardSprite = Animator(boardObj, BoardClips());
            boardSprite.Play("Normal_g");
            Board board = boardObj.AddComponent<Board>();
            board.boardIndex = index;
            board.board_tk2dSprite = boardSprite;
            boards[i] = board;

            GameObject rimObj = Node("Rim", boardObj.transform, 0, -10, "Rim");
            tk2dSpriteAnimator rimSprite = Animator(rimObj, RimClips());
            rimSprite.Play("Normal_Rim");
            BoxCollider rimBox = rimObj.AddComponent<BoxCollider>();
            rimBox.isTrigger = true;
            rimBox.size = new Vector3(8, 4, 10);
            // The centre rim already has its 8 by 4 trigger, so Rim keeps it. The two rings have
            // no collider yet, so Rim gives each a 4 by 4 box that is not a trigger.
            Rim(rimObj, board, rimSprite);
            Rim(Node("RingLeft", boardObj.transform, -14, -10, "Rim"), board, rimSprite);
            Rim(Node("RingRight", boardObj.transform, 14, -10, "Rim"), board, rimSprite);
        }
        // The row that moves right wraps each board behind the one to its left, the other row
        // behind the one to its right.
        for (int i = 0; i < 3; i++) {
            // For the middle row (index 1), boards 0, 1 and 2 point at 2, 0 and 1. For rows 0 and
            // 2 they point at 1, 2 and 0.
            boards[i].previousGO = boards[index == 1 ? (i + 2) % 3 : (i + 1) % 3].gameObject;
        }
        return rowObj;
    }

    /// <summary>
    /// All three rim parts of a board point at that same board, its sprite and the one shared rim
    /// sprite.
    /// </summary>
    static void Rim(GameObject rimObj, Board board, tk2dSpriteAnimator rimSprite) {
        if (rimObj.GetComponent<BoxCollider>() == null) {
            rimObj.AddComponent<BoxCollider>().size = new Vector3(4, 4, 10);
        }
        Rim rim = rimObj.AddComponent<Rim>();
        rim.objBoard = board.gameObject;
        rim.boardScript = board;
        rim.board_tk2dSprite = board.board_tk2dSprite;
        rim.rim_tk2dSprite = rimSprite;
    }

    static void BuildMenu(Transform windows) {
        // The window's own object is switched off, so it stays hidden when UI Root activates.
        GameObject win = Node("Window_Menu", windows, 0, 0, "Win_Menu");
        win.SetActive(false);
        Window_Menu menu = win.AddComponent<Window_Menu>();
        menu.m_WindowID = ENUMWINDOWID.W_Menu;
        Label("lb_MaxScoreTitle", win.transform, "Best");
        menu.label_MaxScore = Label("lb_MaxScore", win.transform, "0");

        Button("btn_Mode", win.transform, menu.OnClick_Mode);
        menu.modeUIObj = Node("ModePanel", win.transform);
        // The three mode buttons get no listener here; the menu holds them in fields.
        menu.btn_LimitTime = Button("btn_LimitTime", menu.modeUIObj.transform, null).GetComponent<UIButton>();
        menu.btn_LimitBall = Button("btn_LimitBall", menu.modeUIObj.transform, null).GetComponent<UIButton>();
        menu.btn_Mix = Button("btn_Mix", menu.modeUIObj.transform, null).GetComponent<UIButton>();
        Button("btn_CloseMode", menu.modeUIObj.transform, menu.OnClose_Mode);

        menu.btn_Rule = Button("btn_Rule", win.transform, menu.OnClick_Rule).GetComponent<UIButton>();
        menu.ruleUIObj = Node("RulePanel", win.transform);
        Label("lb_Rule", menu.ruleUIObj.transform, "Hold the bottom half to run, tap the top half to shoot through the moving hoops.");
        Button("btn_CloseRule", menu.ruleUIObj.transform, menu.OnClose_Rule);

        menu.soundOnObj = Button("btn_SoundOn", win.transform, menu.OnSoundBtnClick);
        // Both sound buttons run the same handler.
        menu.soundOffObj = Button("btn_SoundOff", win.transform, menu.OnSoundBtnClick);

        menu.role1 = RoleCard(R.RoleId.R_1, win.transform);
        menu.role2 = RoleCard(R.RoleId.R_2, win.transform);
        menu.role3 = RoleCard(R.RoleId.R_3, win.transform);

        // GiftBak sits at (300, 150). The gift button itself starts at (0, 0), and its
        // TweenPosition lerps its local position from y 150 to y 160 once the tween runs.
        menu.giftBak = Node("GiftBak", win.transform, 300, 150);
        GameObject gift = Button("btn_Gift", win.transform, null);
        menu.btn_Gift = gift.GetComponent<UIButton>();
        TweenPosition bob = gift.AddComponent<TweenPosition>();
        bob.from = new Vector3(300, 150, 0);
        bob.to = new Vector3(300, 160, 0);
    }

    /// <summary>
    /// Each card has a UIButton with no listener, plus "locked" and "selected" labels named after
    /// the role id.
    /// </summary>
    static RoleInfoUI RoleCard(string roleId, Transform parent) {
        GameObject card = Node("card_" + roleId, parent);
        card.AddComponent<UIButton>();
        RoleInfoUI info = card.AddComponent<RoleInfoUI>();
        info.roleId = roleId;
        info.lockedObj = Label(roleId + "_locked", card.transform, "locked").gameObject;
        info.selectedObj = Label(roleId + "_selected", card.transform, "selected").gameObject;
        return info;
    }

    static Window_Pause BuildPause(Transform windows) {
        GameObject win = Node("Window_Pause", windows, 0, 0, "Win_Pause");
        win.SetActive(false);
        Window_Pause pause = win.AddComponent<Window_Pause>();
        pause.m_WindowID = ENUMWINDOWID.W_Pause;

        pause.pauseBtn = Button("btn_Pause", win.transform, pause.OnPauseClick);
        pause.pauseUI = Node("PauseMenu", win.transform);
        Button("btn_Continue", pause.pauseUI.transform, pause.OnContinueClick);
        Button("btn_Restart", pause.pauseUI.transform, pause.OnRestartClick);
        Button("btn_ReturnMenu", pause.pauseUI.transform, pause.OnReturnStartMenuClick);
        // The pause menu starts hidden; only the pause, super and boom buttons show at first.
        pause.pauseUI.SetActive(false);
        Button("btn_Super", win.transform, pause.OnSuperBtnClick);
        pause.lb_superCount = Label("lb_SuperCount", win.transform, "");
        pause.boomBtn = Button("btn_Boom", win.transform, pause.OnBoomBtnClick).GetComponent<UIButton>();

        // The score display sits at (0, 200). ScoreFrom lies 40 below it and ScoreTo at its
        // centre.
        GameObject scoreObj = Node("ScoreUI", win.transform, 0, 200);
        ShowScoreUI score = scoreObj.AddComponent<ShowScoreUI>();
        score.lb_Score = Label("lb_Score", scoreObj.transform, "0");
        score.tweenForm = Node("ScoreFrom", scoreObj.transform, 0, -40).transform;
        score.tweenTo = Node("ScoreTo", scoreObj.transform).transform;
        UILabel popupLabel;
        // Popup hands back the script and its label through the out parameter. popupLabel is
        // reused for each later pop-up.
        ComboScore comboScore = Popup<ComboScore>("AddScore", "lb_AddScore", "OnTweenScaleFinished", out popupLabel);
        comboScore.tweenTrans = comboScore.GetComponent<TweenTransform>();
        comboScore.lb_Score = popupLabel;
        score.addScorePrefab = comboScore.transform;

        // The time bar and the ball counter below both sit at (-300, 200), and the pause window
        // keeps both objects.
        GameObject timeObj = Node("TimeBarUI", win.transform, -300, 200);
        TimeBarUI timeBar = timeObj.AddComponent<TimeBarUI>();
        pause.timeBarUI = timeObj;
        timeBar.timeBar = Node("TimeBar", timeObj.transform).AddComponent<UIProgressBar>();
        timeBar.lb_Time = Label("lb_Time", timeObj.transform, "");
        timeBar.blink = Label("lb_TimeBlink", timeObj.transform, "hurry!").gameObject;
        timeBar.tweenFrom = Node("TimeFrom", timeObj.transform, 0, -40).transform;
        timeBar.tweenTo = Node("TimeTo", timeObj.transform).transform;
        AddTimeUI addTime = Popup<AddTimeUI>("AddTime", "lb_AddTime", "OnTweenScaleFinished", out popupLabel);
        addTime.tweenTrans = addTime.GetComponent<TweenTransform>();
        addTime.lb_Score = popupLabel;
        timeBar.addTimePrefab = addTime.transform;

        GameObject ballObj = Node("LeftBallUI", win.transform, -300, 200);
        ShowLeftBallUI leftBall = ballObj.AddComponent<ShowLeftBallUI>();
        pause.leftBallUI = ballObj;
        leftBall.leftBallBar = Node("LeftBallBar", ballObj.transform).AddComponent<UIProgressBar>();
        leftBall.lb_BallCount = Label("lb_BallCount", ballObj.transform, "");
        leftBall.tweenFrom = Node("BallFrom", ballObj.transform, 0, -40).transform;
        leftBall.tweenTo = Node("BallTo", ballObj.transform).transform;
        // This pop-up finishes with "OnTweenFinished", unlike the score and time pop-ups. Each
        // name must match a method on the pop-up's own script.
        EffectUI addBall = Popup<EffectUI>("AddBall", "lb_AddBall", "OnTweenFinished", out popupLabel);
        addBall.tweenTrans = addBall.GetComponent<TweenTransform>();
        addBall.lb_Content = popupLabel;
        leftBall.addBallPrefab = addBall.transform;

        GameObject comboObj = Node("ComboBarUI", win.transform, 300, 200);
        ComboBarUI comboBar = comboObj.AddComponent<ComboBarUI>();
        comboBar.comboBar = Node("ComboBar", comboObj.transform).AddComponent<UIProgressBar>();
        comboBar.lb_Combo = Label("lb_Combo", comboObj.transform, "");
        comboBar.tweenFrom = Node("ComboFrom", comboObj.transform, 0, -40).transform;
        comboBar.tweenTo = Node("ComboTo", comboObj.transform).transform;
        ShowComboUI combo = Popup<ShowComboUI>("Combo", "lb_ComboNum", "OnTweenScaleFinished", out popupLabel);
        combo.tweenTrans = combo.GetComponent<TweenTransform>();
        combo.lb_comboNum = popupLabel;
        comboBar.comboUIPrefab = combo.transform;

        PropertyEffectUI effects = Node("PropertyEffectUI", win.transform).AddComponent<PropertyEffectUI>();
        // The three effect banners are prefabs, each with an EffectUI label and a TweenScale.
        effects.effectUI_SuperBall = Effect("SuperEffect", "Super ball!");
        effects.effectUI_WideBasketry = Effect("WideEffect", "Wide hoops!");
        effects.effectUI_SlowBoard = Effect("SlowEffect", "Slow boards!");

        GameObject noBallObj = Node("NoBallPopup", win.transform);
        NoBallPopup noBall = noBallObj.AddComponent<NoBallPopup>();
        noBall.popupObj = Label("lb_NoBall", noBallObj.transform, "No ball? Walk to it!").gameObject;
        noBall.tweenScale = noBall.popupObj.AddComponent<TweenScale>();
        // The no-ball message scales in over 0.3.
        noBall.tweenScale.duration = 0.3f;

        GameObject introObj = Node("ModeStartUI", win.transform);
        ModeStartUI intro = introObj.AddComponent<ModeStartUI>();
        pause.modeStartUI = intro;
        intro.tweenTo = Node("IntroTo", introObj.transform).transform;
        // Both mode intros share this start point, 300 above the intro object, and Intro gives
        // each a 1.5 tween.
        Transform introFrom = Node("IntroFrom", introObj.transform, 0, 300).transform;
        intro.limitTimeModeStartUIPrefab = Intro("TimeIntro", introFrom);
        intro.limitBallModeStartUIPrefab = Intro("BallIntro", introFrom);

        pause.guideUIObj = Node("Guide", win.transform);
        GuideUI guide = pause.guideUIObj.AddComponent<GuideUI>();
        // GuideUI is given its own object, and the guide button runs its click handler.
        guide.guideUIObj = pause.guideUIObj;
        Label("lb_Guide", pause.guideUIObj.transform, "Hold the bottom half to run, tap the top half to shoot. Tap to start.");
        Button("btn_Guide", pause.guideUIObj.transform, guide.OnBtnClick);
        return pause;
    }

    static void BuildBreakRecord(Transform windows, GameObject dj1, GameObject dj2) {
        GameObject win = Node("Window_BreakRecord", windows, 0, 0, "Win_BreakRecord");
        win.SetActive(false);
        Window_BreakRecord br = win.AddComponent<Window_BreakRecord>();
        br.m_WindowID = ENUMWINDOWID.W_BreakRecord;
        // The break-record buttons get no listener here; the window holds them in fields.
        br.btn_Close = Button("btn_BRClose", win.transform, null).GetComponent<UIButton>();
        br.btn_BreakRecord = Button("btn_BRContinue", win.transform, null).GetComponent<UIButton>();
        br.lab_MaxScore = Label("lb_BRBest", win.transform, "");
        br.lab_Score = Label("lb_BRScore", win.transform, "");
        br.lab_Num = Label("lb_BRItemCount", win.transform, "");
        br.lab_lb = Label("lb_BRLottery", win.transform, "");
        br.go_Item = Node("BRItem", win.transform);
        br.go_DJ_1 = dj1;
        br.go_DJ_2 = dj2;
    }

    static void BuildGameOver(Transform windows) {
        // Unlike the menu, pause and break-record windows, this window keeps the default
        // "Untagged" tag.
        GameObject win = Node("Window_GameOver", windows);
        win.SetActive(false);
        Window_GameOver over = win.AddComponent<Window_GameOver>();
        over.m_WindowID = ENUMWINDOWID.W_GameOver;
        over.btn_Retry = Button("btn_Retry", win.transform, null).GetComponent<UIButton>();
        over.btn_Menu = Button("btn_GOMenu", win.transform, null).GetComponent<UIButton>();
        over.btn_Share = Button("btn_Share", win.transform, null).GetComponent<UIButton>();
        over.lab_MaxScore = Label("lb_GOBest", win.transform, "");
        over.lab_Score = Label("lb_GOScore", win.transform, "");
        over.superBg = Node("GOSuperBg", win.transform);
        over.speekR1 = Label("lb_SpeechR1", win.transform, "New record!").gameObject;
        over.speekR2 = Label("lb_SpeechR2", win.transform, "Want a faster player?").gameObject;
    }

    static void BuildGift(Transform windows, GameObject dj1, GameObject dj2, GameObject dj3) {
        GameObject win = Node("Window_Gift", windows);
        win.SetActive(false);
        Window_Gift gift = win.AddComponent<Window_Gift>();
        gift.m_WindowID = ENUMWINDOWID.W_Gift;
        // The gift window stores its close and get buttons as objects, with no listener added
        // here.
        gift.btn_Close = Button("btn_GiftClose", win.transform, null);
        gift.btn_getGift = Button("btn_GetGift", win.transform, null);
        gift.ctx_pay = Label("lb_GiftPay", win.transform, "");
        gift.Gbg = Node("GiftBg", win.transform);
        gift.go1 = Node("GiftOne", win.transform);
        gift.ctx_DJ_num = Label("lb_GiftNum", gift.go1.transform, "");
        gift.go2 = Node("GiftTwo", win.transform);
        gift.ctx_DJ_num1 = Label("lb_GiftNum1", gift.go2.transform, "");
        gift.ctx_DJ_num2 = Label("lb_GiftNum2", gift.go2.transform, "");
        gift.Rbg = Node("RoleBg", win.transform);
        gift.Rbg_k = Node("RoleFrame", gift.Rbg.transform);
        gift.ctx_R_des = Label("lb_GiftRoleDes", gift.Rbg.transform, "");
        gift.name2 = Label("lb_Name_R_2", win.transform, "Sprinter").gameObject;
        gift.name3 = Label("lb_Name_R_3", win.transform, "Veteran").gameObject;
        gift.Li2 = Label("lb_Free", win.transform, "Free!").gameObject;
        gift.go_DJ_1 = dj1;
        gift.go_DJ_2 = dj2;
        gift.go_DJ_3 = dj3;
        // The role previews are new prefabs made only for the gift window.
        gift.go_R_1 = Preview("Preview_R_1", "Rookie");
        gift.go_R_2 = Preview("Preview_R_2", "Sprinter");
        gift.go_R_3 = Preview("Preview_R_3", "Veteran");
    }

    static tk2dSpriteAnimationClip[] CharacterClips() {
        // Each call makes a new array, so every animator gets its own clip objects.
        return new[] {
            new tk2dSpriteAnimationClip("Idle", 1f, true),
            new tk2dSpriteAnimationClip("IdleWithBall", 1f, true),
            new tk2dSpriteAnimationClip("Run", 0.5f, true),
            new tk2dSpriteAnimationClip("RunWithBall", 0.5f, true),
            new tk2dSpriteAnimationClip("Turn", 0.2f, false),
            new tk2dSpriteAnimationClip("TurnWithBall", 0.2f, false),
            new tk2dSpriteAnimationClip("Shoot", 0.3f, false),
        };
    }

    static tk2dSpriteAnimationClip[] BoardClips() {
        return new[] {
            new tk2dSpriteAnimationClip("Normal_g", 1f, true),
            new tk2dSpriteAnimationClip("Normal_r", 1f, true),
            new tk2dSpriteAnimationClip("Normal_y", 1f, true),
            new tk2dSpriteAnimationClip("Wide", 1f, true),
            new tk2dSpriteAnimationClip("Slow", 1f, true),
            new tk2dSpriteAnimationClip("+Time", 1f, true),
            new tk2dSpriteAnimationClip("AddBall", 1f, true),
            new tk2dSpriteAnimationClip("Super", 1f, true),
            new tk2dSpriteAnimationClip("Goal", 0.3f, false),
        };
    }

    static tk2dSpriteAnimationClip[] RimClips() {
        return new[] {
            new tk2dSpriteAnimationClip("Normal_Rim", 1f, true),
            new tk2dSpriteAnimationClip("Wide_Rim", 1f, true),
            new tk2dSpriteAnimationClip("Normal_Rim_NoGoal", 0.3f, false),
            new tk2dSpriteAnimationClip("Wide_Rim_NoGoal", 0.3f, false),
            new tk2dSpriteAnimationClip("Normal_Rim_Goal", 0.4f, false),
            new tk2dSpriteAnimationClip("Wide_Rim_Goal", 0.4f, false),
        };
    }

    static tk2dSpriteAnimator Animator(GameObject go, tk2dSpriteAnimationClip[] clips) {
        tk2dSpriteAnimator animator = go.AddComponent<tk2dSpriteAnimator>();
        // The animator takes the caller's clip array as its clips.
        animator.clips = clips;
        return animator;
    }

    /// <summary>A root object waits inactive for the scene's activation; a child takes its place under parent.</summary>
    static GameObject Node(string name, Transform parent, float x = 0, float y = 0, string tag = "Untagged") {
        GameObject go = new GameObject(name);
        go.tag = tag;
        if (parent == null) {
            // Only roots start inactive. A child stays active but runs only once its root is
            // switched on.
            go.SetActive(false);
        } else {
            go.transform.parent = parent;
        }
        // The position is set after parenting, so x and y are local to the parent.
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Prefab(string name) {
        GameObject go = new GameObject(name);
        // Engine.MakePrefab marks the object as a prefab; it has no parent and is left out of the
        // activation list.
        Engine.MakePrefab(go);
        return go;
    }

    static UILabel Label(string name, Transform parent, string text) {
        UILabel label = Node(name, parent).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    /// <summary>A button whose click runs the handler the inspector named, if any.</summary>
    static GameObject Button(string name, Transform parent, Action onClick) {
        GameObject go = Node(name, parent);
        go.AddComponent<UIButton>();
        if (onClick != null) {
            // The listener drops the clicked object and calls the handler. A null handler leaves
            // the button with no listener at all.
            UIEventListener.Get(go).onClick = delegate(GameObject clicked) { onClick(); };
        }
        return go;
    }

    static GameObject Preview(string name, string text) {
        GameObject go = Prefab(name);
        go.AddComponent<UILabel>().text = text;
        return go;
    }

    /// <summary>A pop-up prefab that moves with a TweenTransform and tells its script when done.</summary>
    static T Popup<T>(string name, string labelName, string onFinished, out UILabel label) where T : MonoBehaviour {
        GameObject go = Prefab(name);
        T script = go.AddComponent<T>();
        TweenTransform tween = go.AddComponent<TweenTransform>();
        tween.duration = 0.8f;
        tween.eventReceiver = go;
        // The tween reports to its own object with the given method name after 0.8, unless a
        // caller changes the duration.
        tween.callWhenFinished = onFinished;
        label = Label(labelName, go.transform, "");
        return script;
    }

    static Transform Effect(string name, string text) {
        GameObject go = Prefab(name);
        EffectUI effect = go.AddComponent<EffectUI>();
        effect.lb_Content = Label("lb_" + name, go.transform, text);
        TweenScale tween = go.AddComponent<TweenScale>();
        tween.eventReceiver = go;
        // The banner's TweenScale keeps the default duration of 1 and reports "OnTweenFinished" to
        // its own object.
        tween.callWhenFinished = "OnTweenFinished";
        return go.transform;
    }

    static Transform Intro(string name, Transform from) {
        UILabel label;
        ModeStart intro = Popup<ModeStart>(name, "lb_" + name, "OnTweenFinished", out label);
        intro.tweenTrans = intro.GetComponent<TweenTransform>();
        // This overrides Popup's 0.8 with 1.5.
        intro.tweenTrans.duration = 1.5f;
        intro.lb_Num = label;
        intro.tweenFrom = from;
        return intro.transform;
    }
}
