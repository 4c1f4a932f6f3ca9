/*
 * Sets up the match entirely in code, giving each object its components and the fields its scripts
 * read. References are passed by hand: the batsman to the bowler, SaveLoadGameData and
 * AnimationManager; the ball to the bowler, shadow, trail and particles; the palette to the
 * non-striker. The Make* helpers add the sound sources, the HUD and the panels under GameCanvas,
 * filling GameUI and GameSceneUIManager as they go. Several settings, such as the fielders'
 * positions and the bowling and shot tables, are numeric tables whose layout the inline comments
 * describe.
 */
using UnityEngine;
using UnityEngine.UI;

public static class GameSceneScene
{
    /// <summary>
    /// The match: the field (batsman tagged "Player", bowler, ball, umpire, stumps, 10 fielders), the
    /// managers, the HUD and the entrance, scorecard, next-over, pause and match-completed panels.
    /// Made in the order the Awake calls need: GameManager, SaveLoadGameData and the animation and
    /// position scripts before MatchData, which reads them all in its Awake.
    /// </summary>
    [Scene("GameScene")]
    public static void Make()
    {
        // The palette's ColorAttribute is kept for the non-striker further down.
        ColorAttribute colors = Palette.Make();
        GameManager gm = Build.Add<GameManager>("GameManager");
        SaveLoadGameData save = Build.Add<SaveLoadGameData>("SaveLoadGameData");
        MakeSounds(Build.Add<SoundManager>("SoundManager"));
        gm.maincamera = Build.Object("Main Camera", null, typeof(Camera), typeof(AspectManager));
        // Tagged MainCamera so Unity's Camera.main finds it.
        gm.maincamera.tag = "MainCamera";
        GameObject canvas = Build.Object("GameCanvas", null, typeof(CanvasScaler));
        // The CanScaler gets the canvas's own CanvasScaler as its only entry.
        Build.Add<CanScaler>("CanScaler").canScalers = new[] { canvas.GetComponent<CanvasScaler>() };

        // The entrance: the field walking in, and the panel with the target and Continue.
        gm.matchEntranceParent = Build.Object("MatchEntrance");
        // Four walkers, with animNum 1 to 4 and delatTime 0.5, 1, 1.5 and 2.
        for (int i = 1; i <= 4; i++)
        {
            FielderEntrance walk = Build.Object("Entrance" + i, gm.matchEntranceParent, typeof(Animator), typeof(FielderEntrance)).GetComponent<FielderEntrance>();
            walk.animNum = i;
            walk.delatTime = 0.5f * i;
        }
        GameObject entrance = Build.Object("EntranceUI", canvas);
        MatchEntranceUI entranceUI = entrance.AddComponent<MatchEntranceUI>();
        // The display object holds the target text here and later receives the continue and skip
        // buttons from MakeHud.
        GameObject display = Build.Object("EntranceDisplay", entrance);
        entranceUI.entrance_targetTxt = Build.Text("TargetTxt", display);
        entranceUI.Weather = Build.Object("Weather", entrance);
        entranceUI.entrance_WeatherTxt = Build.Text("WeatherTxt", entranceUI.Weather);
        entranceUI.objective = Build.Object("Objective", entrance);
        Build.Text("ObjectiveTitle", entranceUI.objective, "Objective");

        // The stadium: ground, top (child 1) and sky with clouds (child 2), and the big screen.
        GamePitchBackground pitch = Build.Add<GamePitchBackground>("PitchBackground");
        // Added in this order so Ground is child 0, StadiumTop child 1 and Sky child 2; reordering
        // these lines changes the child indexes named above.
        Build.Object("Ground", pitch.gameObject, typeof(SpriteRenderer));
        Build.Object("StadiumTop", pitch.gameObject, typeof(SpriteRenderer));
        GameObject sky = Build.Object("Sky", pitch.gameObject, typeof(SpriteRenderer));
        Build.Object("Cloud1", sky, typeof(SpriteRenderer));
        Build.Object("Cloud2", sky, typeof(SpriteRenderer));
        pitch.tv = Build.Object("TvScreen", pitch.gameObject, typeof(SpriteRenderer), typeof(SpriteMask));
        // Both sky sprite slots are left null.
        pitch.staSkySprites = new Sprite[2];
        pitch.cloudNightColor = new Color(0.3f, 0.3f, 0.45f);
        pitch.tvMovementCurve = Build.Rise();

        // The field, with the positions FielderManager mirrors for a left-handed batsman.
        FielderManager fielders = Build.Add<FielderManager>("Fielders");
        fielders.fieldersList = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            fielders.fieldersList[i] = Build.Object("Fielder" + (i + 1), fielders.gameObject, typeof(SpriteRenderer), typeof(Animator), typeof(FielderAnim));
            // Spreads the fielders in x from -6 to 5.7 in steps of 1.3, with even indexes at y 1.5
            // and odd at y -2.5. For example, Fielder1 stands at (-6, 1.5) and Fielder2 at (-4.7,
            // -2.5).
            fielders.fieldersList[i].transform.position = new Vector3(-6f + 1.3f * i, i % 2 == 0 ? 1.5f : -2.5f, 0);
        }
        OppPlayer nonStriker = Build.Add<OppPlayer>("NonStriker");
        nonStriker.colorAttrib = colors;
        // initPos and position take the same point, so the non-striker's recorded start is where
        // it stands.
        nonStriker.initPos = nonStriker.transform.position = new Vector3(0.5f, 0.4f, 0);
        // The same non-striker also serves as FielderManager's oppBatsman.
        fielders.oppBatsman = nonStriker.gameObject;
        // Of the umpire, cheer girls and stumps, only the umpire gets a position.
        Build.Object("Umpire", null, typeof(SpriteRenderer), typeof(Animator), typeof(UmpireAnim)).transform.position = new Vector3(0.7f, 0.6f, 0);
        Build.Object("CheerGirl1", null, typeof(Animator), typeof(CheerGirlAnimation));
        Build.Object("CheerGirl2", null, typeof(Animator), typeof(CheerGirlAnimation));
        Build.Object("Stumps", null, typeof(SpriteRenderer), typeof(Animator), typeof(StumpAnim));

        // The ball: the missed-ball curves BowlerData names (ids 0..2), its shadow, trail and particles.
        GameObject ball = Build.Object("Ball", null, typeof(SpriteRenderer), typeof(BallMovement), typeof(BallShotProjectile));
        ball.transform.position = new Vector3(0.1f, 0.6f, 0);
        ball.transform.localScale = new Vector3(0.1f, 0.1f, 1);
        BallMovement move = ball.GetComponent<BallMovement>();
        // The index in this array is the curve id: 0 is Build.Rise, and 1 and 2 are the two custom
        // curves.
        move.curveList = new[] { Build.Rise(), Build.Curve(0, 0, 0.5f, 0.8f, 1, 1), Build.Curve(0, 0, 0.3f, 0.6f, 1, 1) };
        // The end scale 0.25 is 2.5 times the starting 0.1.
        move.ballEndScale = new Vector3(0.25f, 0.25f, 1);
        BallShotProjectile shot = ball.GetComponent<BallShotProjectile>();
        shot.shortProjectileCurve = Build.Rise();
        BallShadow shadow = Build.Object("BallShadow", null, typeof(SpriteRenderer), typeof(BallShadow)).GetComponent<BallShadow>();
        shadow.ball = ball;
        shadow.ampCurve = Build.Curve(-3, 0.3f, 3, 0.1f);
        // Yorkers use a separate shadow curve.
        shadow.YorkerampCurves = Build.Curve(-3, 0.1f, 3, 0.05f);
        // Ball and shadow point at each other: the shadow reads the ball, and BallMovement holds
        // the shadow object.
        move.ballshadow = shadow.gameObject;
        shot.ballLineEffect = Build.Inactive(Build.Object("BallLine", null, typeof(LineRenderer), typeof(BallLineRend)));
        // The trail object is passed through Build.Inactive, but GetComponent still finds its
        // BallLineRend.
        shot.ballLineEffect.GetComponent<BallLineRend>().ball = ball;
        Build.Add<BallParticles>("BallParticles").ball = ball;

        PlayerAnimation batsman = Build.Object("Batsman", null, typeof(SpriteRenderer), typeof(Animator), typeof(PlayerAnimation)).GetComponent<PlayerAnimation>();
        batsman.tag = "Player";
        batsman.transform.position = new Vector3(-0.5f, -1.4f, 0);
        BowlerAnimation bowler = Build.Object("Bowler", null, typeof(SpriteRenderer), typeof(Animator), typeof(BowlerAnimation)).GetComponent<BowlerAnimation>();
        bowler.transform.position = new Vector3(0.3f, 0.8f, 0);
        bowler.speed = 5;
        bowler.endScale = new Vector3(1.4f, 1.4f, 1);
        // ballPrefab is the same Ball object built above.
        bowler.ballPrefab = ball;
        bowler.playerAnimScript = batsman;
        // The same PlayerAnimation also goes to AnimationManager below.
        save.playerAnim = batsman;

        // Shot animations per pitch type (rows Yorker, Good, Bounce): x for a Left ball, z for a
        // Right ball, two digits each: the six's animation, then the other shots' (1..9).
        AnimationManager anim = Build.Add<AnimationManager>("AnimationManager");
        // E.g. the seam Yorker row (94, 0, 21): a Left ball plays six animation 9 and other shots
        // 4; a Right ball plays six animation 2 and other shots 1.
        anim.seamAnimValues = new[] { new Vector3(94, 0, 21), new Vector3(92, 0, 12), new Vector3(76, 0, 35) };
        // Spin differs from seam only in the Yorker and Good rows; Bounce is (76, 0, 35) for both.
        anim.spinAnimValues = new[] { new Vector3(98, 0, 21), new Vector3(82, 0, 12), new Vector3(76, 0, 35) };
        anim.playerAnim = batsman;
        anim.oppPlayer = nonStriker;

        GameUI gameUI = Build.Add<GameUI>("GameUI");
        MatchData md = Build.Add<MatchData>("MatchData");
        // Six balls per over, matching the six Ball slots MakeHud gives the HUD.
        md.totalBallPerOver = 6;

        // Where each kind of bowler pitches: rows Yorker, Good, Bounce; columns Left, Centre, Right.
        BowlingManager bowling = Build.Add<BowlingManager>("BowlingManager");
        // Each cell is 0 or 1. Fast seam has every cell set, while leg spin's Yorker row (0, 1, 0)
        // sets the centre only.
        bowling.fastSeam = new[] { new Vector3(1, 1, 1), new Vector3(1, 1, 1), new Vector3(1, 1, 1) };
        // Leg and off swing mirror each other: left and right are swapped in their Yorker and
        // Bounce rows.
        bowling.fastLegSwing = new[] { new Vector3(1, 1, 0), new Vector3(1, 1, 1), new Vector3(0, 1, 1) };
        bowling.fastOffSwing = new[] { new Vector3(0, 1, 1), new Vector3(1, 1, 1), new Vector3(1, 1, 0) };
        bowling.offSpin = new[] { new Vector3(0, 1, 0), new Vector3(1, 1, 1), new Vector3(1, 0, 1) };
        bowling.legSpin = new[] { new Vector3(0, 1, 0), new Vector3(1, 1, 1), new Vector3(1, 1, 0) };
        bowling.bowlAnim = bowler;
        Build.Add<PitchManager>("PitchManager");
        ShotMeter meter = Build.Add<ShotMeter>("ShotMeter");
        meter.shotCurve = Build.Curve(0, 0, 0.5f, 0.35f, 1, 1);
        ShotMeterUI meterUI = Build.Add<ShotMeterUI>("ShotMeterUI");
        // The meter line is built as an ordinary object and handed to Build.Prefab to serve as
        // meterLineRendererPrefab.
        meterUI.meterLineRendererPrefab = Build.Prefab(Build.Object("MeterLine", null, typeof(LineRenderer)));
        PlayerShotSelection batting = Build.Add<PlayerShotSelection>("PlayerShotSelection");
        batting.SLGD = save;

        GameSceneUIManager panels = Build.Add<GameSceneUIManager>("GameSceneUIManager");
        panels.enranceUI = entrance;
        panels.entranceUIDisplay = display;
        // MakeHud must run before the next two lines, because it creates entranceUISkipBut, which
        // would still be null if they came first.
        MakeHud(gameUI, panels, canvas, batting, display);
        entranceUI.skipBut = gameUI.entranceUISkipBut;
        // The skip script sits under the entrance parent and shares the HUD's skip button with
        // MatchEntranceUI.
        Build.Add<MatchEntrance>("MatchEntranceSkip", gm.matchEntranceParent).entranceSkip_But = gameUI.entranceUISkipBut;
        // Each panel builder stores its panel in a GameSceneUIManager field, except the
        // match-completed one.
        MakeScoreCard(panels, canvas);
        MakeNextOver(panels, canvas);
        MakePause(panels, canvas);
        MakeMatchCompleted(canvas);
    }

    /// <summary>The match sounds: effects tagged "EffectsSound", the crowd tagged "BGM", so that
    /// AudioController sets their volumes from the pause panel's sliders.</summary>
    static void MakeSounds(SoundManager sound)
    {
        // Adds a source through Build.Add under the SoundManager's object and gives it the tag.
        AudioSource Source(string name, string tag)
        {
            AudioSource source = Build.Add<AudioSource>(name, sound.gameObject);
            source.tag = tag;
            return source;
        }
        sound.bowledAudioSource = Source("BowledSound", "EffectsSound");
        sound.shotAudioSource = Source("ShotSound", "EffectsSound");
        sound.overEndAudioSource = Source("OverEndSound", "EffectsSound");
        sound.sixWhistleAudioSource = Source("SixWhistleSound", "EffectsSound");
        sound.crackers = Source("CrackersSound", "EffectsSound");
        // The crowd source, sixBg, is the only one tagged BGM; the other five are effects.
        sound.sixBg = Source("CrowdSound", "BGM");
        // AudioController comes last, after all six tagged sources exist.
        Build.Add<AudioController>("AudioController");
    }

    static void MakeHud(GameUI ui, GameSceneUIManager panels, GameObject canvas, PlayerShotSelection batting, GameObject display)
    {
        // The HUD root doubles as GameSceneUIManager's gameUI panel, and every HUD part below is
        // its child.
        GameObject hud = panels.gameUI = Build.Object("GameUIPanel", canvas);
        ui.teamNameTxt = Build.Text("TeamNameTxt", hud);
        ui.currentScoreTxt = Build.Text("ScoreTxt", hud);
        ui.currentOverTxt = Build.Text("OversTxt", hud);
        ui.oppTeamScoreTxt = Build.Text("OppTeamScoreTxt", hud);
        ui.runRatetxt = Build.Text("RunRateTxt", hud);
        ui.bowlerNameTxt = Build.Text("BowlerNameTxt", hud);
        ui.OverBallsTxt = new Text[6];
        // Ball1 to Ball6, one per delivery of the six-ball over.
        for (int i = 0; i < 6; i++) ui.OverBallsTxt[i] = Build.Text("Ball" + (i + 1), hud);
        ui.currentBatsmanTxt = new Text[2];
        ui.currentBatsmanStars = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            ui.currentBatsmanTxt[i] = Build.Text("Batsman" + (i + 1) + "Txt", hud);
            ui.currentBatsmanStars[i] = Build.Image("Batsman" + (i + 1) + "Star", hud).gameObject;
        }
        ui.totalSixLabel = Build.Image("TotalSixLabel", hud);
        ui.totalSixTxt = Build.Text("TotalSixTxt", hud);
        // Two label groups: the first child of each is darkened, the second colours 3 children.
        ui.gameUILabel = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            ui.gameUILabel[i] = Build.Object("Label" + (i + 1), hud);
            // Four images per label, Part0 to Part3: the first child and the three after it.
            for (int j = 0; j < 4; j++) Build.Image("Part" + j, ui.gameUILabel[i]);
        }
        // RunsImage sits on the canvas rather than the HUD, so hiding the HUD panel does not hide
        // it.
        ui.currentRunsImage = Build.Inactive(Build.Image("RunsImage", canvas).gameObject);
        ui.highLightedTextCurve = Build.Rise();
        // The cracker objects have no parent, so they sit outside the canvas.
        ui.crackers = new[] { Build.Inactive(Build.Object("Crackers1")), Build.Inactive(Build.Object("Crackers2")) };
        // Both control-button sprite slots are left null.
        ui.controlButSprites = new Sprite[2];
        // The two buttons pass the side to Batting as a string, "Left" or "Right".
        ui.controlButtons = new[]
        {
            Build.Button("LeftBut", hud, () => batting.Batting("Left")).gameObject,
            Build.Button("RightBut", hud, () => batting.Batting("Right")).gameObject,
        };
        Build.Button("PauseBut", hud, ui.PauseBut);
        Build.Add<ShotTutorial>("ShotFx", hud).shotFx = Build.Image("ShotFxImg", hud);
        // A PlayableDirector on its own object serves the entrance cinematic.
        ui.entranceCinematics = Build.Add<UnityEngine.Playables.PlayableDirector>("EntranceCinematics");
        // Continue and skip are children of the entrance display, not the HUD, so they come and go
        // with that display.
        Build.Button("EntranceContinueBut", display, ui.MatchEntrance_ContinueBut);
        ui.entranceUISkipBut = Build.Button("SkipBut", display, ui.EntranceSkipBut).gameObject;
    }

    static void MakeScoreCard(GameSceneUIManager panels, GameObject canvas)
    {
        ScoreBoardUI card = Build.Add<ScoreBoardUI>("ScoreBoardUI");
        // The panel doubles as the card's only background image.
        GameObject panel = panels.scoreCardUI = Build.Inactive(Build.Object("ScoreCard", canvas, typeof(Image)));
        card.backgroundImages = new[] { panel };
        card.teamNameTxt = Build.Text("ScoreCardTeamTxt", panel);
        card.totalRunsTxt = Build.Text("ScoreCardRunsTxt", panel);
        card.totalOversTxt = Build.Text("ScoreCardOversTxt", panel);
        // Rows: batting name, status, runs, balls, strike rate, 4s, 6s; bowling name, overs,
        // maidens, runs, wickets, economy (the opposing side fields its first 5 bowlers).
        card.battingTeamPlayers = Rows(panel, "Bat", 11, "Name", "Status", "Runs", "Balls", "SR", "Fours", "Sixes");
        card.bowlingTeamPlayers = Rows(panel, "Bowl", 5, "Name", "Overs", "Maidens", "Runs", "Wickets", "Economy");
        Build.Button("ScoreCardContinueBut", panel, card.ContinueBut);
    }

    /// <summary>
    /// Makes count rows named prefix plus a 1-based number, each with an Image and one Text per
    /// column named row name plus column.
    /// </summary>
    static GameObject[] Rows(GameObject panel, string prefix, int count, params string[] columns)
    {
        var rows = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            rows[i] = Build.Object(prefix + (i + 1), panel, typeof(Image));
            foreach (string column in columns) Build.Text(prefix + (i + 1) + column, rows[i]);
        }
        return rows;
    }

    static void MakeNextOver(GameSceneUIManager panels, GameObject canvas)
    {
        NextOverUI next = Build.Add<NextOverUI>("NextOverUI");
        GameObject panel = panels.nextOverUI = Build.Inactive(Build.Object("NextOver", canvas));
        // Two batsman texts and two stars, matching the HUD's two batsman slots.
        next.currentbatsMansTxt = new[] { Build.Text("NextOverBatsman1Txt", panel), Build.Text("NextOverBatsman2Txt", panel) };
        next.currentBatsmanStars = new[] { Build.Image("NextOverStar1", panel).gameObject, Build.Image("NextOverStar2", panel).gameObject };
        next.nextBowlerNameTxt = Build.Text("NextBowlerTxt", panel);
        next.nextBowlerSyleTxt = Build.Text("NextBowlerStyleTxt", panel);
        GameObject chase = Build.Object("Chase", panel);
        next.matchStatusTxt = Build.Text("MatchStatusTxt", chase);
        next.currnetRunRateTxt = Build.Text("RunRateTxt", chase);
        next.reqRunRateTxt = Build.Text("ReqRunRateTxt", chase);
        // A campaign objective other than the chase hides the chase figures and moves the rest down.
        next.campDisabledItems = new[] { chase };
        next.campEnabledItems = new[] { next.nextBowlerNameTxt.gameObject, next.nextBowlerSyleTxt.gameObject };
        // The continue button's Image is kept rather than the button itself.
        next.continueButImg = Build.Button("NextOverContinueBut", panel, next.ContinueBut).GetComponent<Image>();
    }

    static void MakePause(GameSceneUIManager panels, GameObject canvas)
    {
        GamePauseUI pause = Build.Add<GamePauseUI>("GamePauseUI");
        GameObject panel = panels.gamePauseUI = Build.Inactive(Build.Object("GamePause", canvas));
        // In array order: Resume 0, Sound 1, ScoreBoard 2, Forfeit 3, Quit 4.
        pause.gamePauseButs = new[]
        {
            Build.Button("ResumeBut", panel, pause.ResumeBut).gameObject,
            Build.Button("SoundBut", panel, pause.SoundBut).gameObject,
            Build.Button("ScoreBoardBut", panel, pause.ScoreBoard).gameObject,
            Build.Button("ForfeitBut", panel, pause.ForFeitBut).gameObject,
            Build.Button("QuitBut", panel, pause.QuitBut).gameObject,
        };
        // The sound dialogue and the forfeit confirmation sit on the canvas beside the pause
        // panel, not inside it.
        pause.soundDialogueBox = Build.Inactive(Build.Object("SoundDialogue", canvas));
        // The lambdas drop the new value; the handlers take no argument, and the sliders are
        // stored on pause.
        pause.bgmSlider = Build.Slider("BGMSlider", pause.soundDialogueBox, v => pause.BGMSoundChange());
        pause.effectsSlider = Build.Slider("EffectsSlider", pause.soundDialogueBox, v => pause.SoundEffectsChange());
        Build.Button("SoundOkBut", pause.soundDialogueBox, pause.SoundOkBut);
        panels.forfeitConfirmpanel = Build.Inactive(Build.Object("ForfeitConfirm", canvas));
        Build.Text("ForfeitTxt", panels.forfeitConfirmpanel, "Forfeit this match?");
        Build.Button("ForfeitOkBut", panels.forfeitConfirmpanel, pause.ForfeitConfirm_OkBut);
        Build.Button("ForfeitCancelBut", panels.forfeitConfirmpanel, pause.ForFeitConfirm_CancelBut);
    }

    static void MakeMatchCompleted(GameObject canvas)
    {
        Build.Add<RewardManager>("RewardManager");
        MatchCompletedUI done = Build.Add<MatchCompletedUI>("MatchCompletedUI");
        done.matchCompltedCanvas = Build.Object("MatchCompletedCanvas", canvas);
        // The parts shown together; the XP card (element 4) is a quad whose material takes the card.
        GameObject panel = Build.Inactive(Build.Object("MatchCompleted", done.matchCompltedCanvas));
        panel.AddComponent<InterstitialsAd>(); // shown with the panel: the interstitial at the match's end
        done.statusBox = Build.Inactive(Build.Object("StatusBox", done.matchCompltedCanvas));
        GameObject cash = Build.Inactive(Build.Object("CashBox", done.matchCompltedCanvas));
        GameObject player = Build.Inactive(Build.Object("PlayerImg", done.matchCompltedCanvas));
        GameObject card = Build.Inactive(Build.Object("XpCard", done.matchCompltedCanvas, typeof(MeshRenderer)));
        // Indexes: 0 panel, 1 status box, 2 cash box, 3 player image, 4 XP card.
        done.totalUIElements = new[] { panel, done.statusBox, cash, player, card };
        done.manofTheMatchTxt = Build.Text("ManOfTheMatchTxt", panel);
        done.matchSummaryTxt = Build.Text("MatchSummaryTxt", panel);
        done.matchStatusTxt = Build.Text("MatchStatusTxt", done.statusBox);
        // Row order is 0 match cash, 1 participation, 2 six cash, and textCashImg uses the same
        // order.
        done.CashRewardTxts = new[] { Build.Text("MatchCashTxt", cash), Build.Text("ParticipationCashTxt", cash), Build.Text("SixCashTxt", cash) };
        done.textCashImg = new[] { Build.Image("MatchCashImg", cash).gameObject, Build.Image("ParticipationCashImg", cash).gameObject, Build.Image("SixCashImg", cash).gameObject };
        done.sixCountTxt = Build.Text("SixCountTxt", cash);
        done.totalCashTxt = Build.Text("TotalCashTxt", cash);
        done.totalCashIcon = Build.Image("TotalCashIcon", cash).gameObject;
        // Campaign: only the match cash row stays, and a failed objective hides the cash box.
        done.bonousDiableTxt = new[] { done.CashRewardTxts[1].gameObject, done.CashRewardTxts[2].gameObject, done.textCashImg[1], done.textCashImg[2], done.sixCountTxt.gameObject };
        done.campFailedDisbleObjs = new[] { cash };
        done.cardElements = new[] { Build.Text("XpCardTxt", card, "XP card won").gameObject };
        done.playerBodyImgRend = new[] { Build.Add<SpriteRenderer>("PlayerBody", player) };
        done.playerHandImgRend = new[] { Build.Add<SpriteRenderer>("PlayerHand", player) };
        done.playerPantImgRend = new[] { Build.Add<SpriteRenderer>("PlayerPant", player) };
        done.xpcards = new Texture[] { new Texture2D(1, 1) { name = "BattingXpCard" }, new Texture2D(1, 1) { name = "BowlingXpCard" } };
        done.textShowCurve = Build.Rise();
        done.totalCashvalIncrease = Build.Rise();
        done.textMovementXCurve = Build.Rise();
        done.textMovementYCurve = Build.Curve(0, 0, 0.5f, 1.2f, 1, 1);
        done.moveTxt = Build.Inactive(Build.Text("MoveTxt", cash).gameObject);
        GameObject cashBadge = Build.Button("TotalMoneyBut", panel, done.MatchComPletedTotalCashBut).gameObject;
        done.totalMoneyTxt = Build.Text("TotalMoneyTxt", cashBadge);
        done.rewardBut = Build.Inactive(Build.Button("RewardBut", panel, done.RewardBut).gameObject);
        Build.Text("RewardButTxt", done.rewardBut, "Claim");
        // Watching an ad doubles the match reward: VungleRewardAds counts the reward label up.
        VungleRewardAds ads = Build.Add<VungleRewardAds>("VungleRewardAds");
        done.doubleReward = Build.Inactive(Build.Button("DoubleRewardBut", panel, ads.WatchAdBut).gameObject);
        // The ad component shares the same Text as totalCashTxt, so both scripts drive one label.
        ads.cashText = done.totalCashTxt;
        // The ad side's rewardBut is the double-reward button, which calls back into WatchAdBut;
        // MatchCompletedUI's own rewardBut is the separate Claim button.
        ads.rewardBut = done.doubleReward;
        ads.doubleReward = true;
        ads.starDestCurve = Build.Rise();
    }
}
