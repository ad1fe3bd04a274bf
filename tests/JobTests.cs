/*
 * Plays the game end to end through its menus, levels, shop and level export, with one xUnit test
 * per feature. Each test starts a scene through Play.Load or Play.Level1 and drives it with
 * clicks, button presses, keys, taps, focus changes, placements of the player and timed waits. The
 * assertions read the current scene enum, the name Play.Shown reports, on-screen texts and the
 * progress saved through Data. The Engine collection makes xUnit run these tests one after another
 * rather than in parallel. The stubs need this because Engine.objects, Input,
 * Application.quitRequested and the PlayerPrefs file are static and shared by every scene.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;
using static AppController.eScenes;

// One test per job, through the example's scene and commands.
[Collection("Engine")]
public class JobTests
{
    [Fact]
    public void StartShowsMenuMusicBySettingAndSecondCameraOnWideScreen()
    {
        // With the default width the first camera is the one in use; the 2048 case below switches
        // to the second.
        ExampleScene s = Play.Load();
        Assert.Equal(_eSceneMenu, s.App._eActualScene);
        Assert.Equal("2.SceneMenu", Play.Shown(s));
        Assert.True(s.App.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("menu", s.App.GetComponent<AudioSource>().clip.name);
        Assert.True(s.Camera.activeSelf);
        Assert.False(s.CameraSecond.activeSelf);

        // The action stores music as disabled before the menu starts, so the menu appears with its
        // music source silent.
        s = Play.Load(1080, () => Data.SaveMusicSettings(Data._DISABLED));
        Assert.Equal("2.SceneMenu", Play.Shown(s));
        Assert.False(s.App.GetComponent<AudioSource>().isPlaying);

        // A width of 2048 selects the second camera, and the UI manager must point at that very
        // Camera component, since Assert.Same compares references.
        s = Play.Load(2048);
        Assert.False(s.Camera.activeSelf);
        Assert.True(s.CameraSecond.activeSelf);
        Assert.Same(s.CameraSecond.GetComponent<Camera>(), s.App._gameScenes._goManagerUi.GetComponent<tk2dUIManager>().UICamera);
        Play.Go(s, "BtnLevels");
        s.Click("2.Level2");
        // On the wide screen the locked-level message goes to 1.MessageSecond, so no active object
        // named 1.Message may exist.
        Assert.Null(GameObject.Find("1.Message"));
        Assert.Equal("Level is locked", Play.Message("1.MessageSecond")._goFntMessage.GetComponent<EasyFontTextMesh>().Text);
    }

    [Fact]
    public void MenuOpensLevelsShopInstructionsAndBackButtonsOrEscapeReturn()
    {
        ExampleScene s = Play.Load();
        // Button presses through Play.Go are checked at once, while the Escape key in the shop is
        // checked only after a 1.5 second wait.
        Play.Go(s, "BtnLevels");
        Assert.Equal(_eSceneSelectLevel, s.App._eActualScene);
        Assert.Equal("2.SceneLevels", Play.Shown(s));
        Assert.Equal("LEVELS", Play.Text("Title"));
        Play.Go(s, "BtnLevelsBack");
        Assert.Equal("2.SceneMenu", Play.Shown(s));

        Play.Go(s, "BtnShop");
        Assert.Equal(_eSceneShop, s.App._eActualScene);
        Assert.Equal("6.SceneShop", Play.Shown(s));
        Assert.Equal("SHOP", Play.Text("ShopTitle"));
        s.Key(KeyCode.Escape);
        s.Wait(1.5f);
        Assert.Equal("2.SceneMenu", Play.Shown(s));

        Play.Go(s, "BtnInstructions");
        Assert.Equal(_eSceneInstructions, s.App._eActualScene);
        Assert.Equal("7.SceneInstructions", Play.Shown(s));
        Assert.Equal("INSTRUCTIONS", Play.Text("InstructionsTitle"));
        Play.Go(s, "BtnInstructionsBack");
        Assert.Equal(_eSceneMenu, s.App._eActualScene);
        Assert.Equal("2.SceneMenu", Play.Shown(s));
    }

    [Fact]
    public void MusicButtonSavesSettingSwapsIconAndStopsOrStartsMusic()
    {
        ExampleScene s = Play.Load();
        AudioSource music = s.App.GetComponent<AudioSource>();
        // The icon is the sprite on the object that the sounds button's ButtonNavigation holds in
        // _goSprBtn, and its sprite name follows the saved setting.
        tk2dSprite icon = GameObject.Find("2.BtnSounds").GetComponent<ButtonNavigation>()._goSprBtn.GetComponent<tk2dSprite>();
        Assert.Equal("btn_sound_on", icon.spriteName);

        s.Click("2.BtnSounds");
        Assert.False(Data.LoadMusicSettings());
        Assert.Equal("btn_sound_off", icon.spriteName);
        Assert.False(music.isPlaying);

        // A second click reverses all three effects and restarts the same menu clip.
        s.Click("2.BtnSounds");
        Assert.True(Data.LoadMusicSettings());
        Assert.Equal("btn_sound_on", icon.spriteName);
        Assert.True(music.isPlaying);
        Assert.Equal("menu", music.clip.name);
    }

    [Fact]
    public void UnlockedLevelStartsWithItsObstaclesLockedOneShowsMessage()
    {
        ExampleScene s = Play.Load();
        Play.Go(s, "BtnLevels");
        // Level 2 is expected to be locked here, so the click only shows the lock message and the
        // scene stays on level selection.
        s.Click("2.Level2");
        MessageComponents message = Play.Message("1.Message");
        Assert.Equal("Level is locked", message._goFntMessage.GetComponent<EasyFontTextMesh>().Text);
        Assert.Equal("lock", message._goSprSubject.GetComponent<tk2dSprite>().spriteName);
        Assert.Equal(_eSceneSelectLevel, s.App._eActualScene);

        Play.Go(s, "1.Level1");
        Assert.Equal(_eSceneGame, s.App._eActualScene);
        Assert.Equal("3.SceneGame", Play.Shown(s));
        Assert.Equal(Play.LevelObjects(1), Play.Children(s));
        Assert.Equal("0", Play.Text("Score"));
    }

    [Fact]
    public void SpaceAndTapJumpSwitcherRecoloursStarScoresViewScrolls()
    {
        ExampleScene s = Play.Level1();
        Rigidbody body = s.Player.GetComponent<Rigidbody>();
        DotController dot = s.Player.GetComponent<DotController>();
        Assert.False(body.useGravity);
        // The body floats without gravity until the first Space; the jump both turns gravity on
        // and sets an upward speed above 7.
        s.Key(KeyCode.Space);
        Assert.True(body.useGravity);
        Assert.True(body.velocity.y > 7f);
        // The waits add up to 0.3, 0.8 and 1.2 seconds after the jump: by then the player has
        // risen and turned, the view has scrolled below -1, and the tap must lift the vertical
        // speed more than 7 above its value at that moment.
        s.Wait(0.3f);
        Assert.True(s.Player.transform.position.y > 1f);
        Assert.NotEqual(0f, s.Player.transform.eulerAngles.z);

        s.Wait(0.5f);
        Assert.True(s.ScrollArea.transform.position.y < -1f);
        s.Wait(0.4f);
        float falling = body.velocity.y;
        s.Tap();
        Assert.True(body.velocity.y > falling + 7f);

        eColor before = dot._eActualColor;
        // GameObject.Find here matches whole names, so this finds an object named exactly
        // swicher/0 rather than following a path. Touching it uses it up, and the dot's new colour
        // must match Game.GetColor at that colour's index in Play.Order.
        GameObject switcher = GameObject.Find("swicher/0");
        Play.Place(s, switcher.transform.position);
        Assert.False(switcher.activeSelf);
        Assert.NotEqual(before, dot._eActualColor);
        Assert.Equal(s.Game.GetColor(Array.IndexOf(Play.Order, dot._eActualColor)), Play.DotSprite(s).color);

        Transform star = GameObject.Find("Square/obstacle/1").transform.GetChild(1);
        // A star whose first child shows star_big must raise the score text to 10, and any other
        // star to 1, since the score starts at 0.
        string score = star.GetChild(0).GetComponent<tk2dSprite>().spriteName == "star_big" ? "10" : "1";
        Play.Place(s, star.position);
        Assert.False(star.gameObject.activeSelf);
        Assert.Equal(score, Play.Text("Score"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TouchingOtherColourOrBottomLosesAndAddsScoreToStars(bool byPart)
    {
        // Five stars are saved before the level starts, so the final total checks that the run's
        // score is added to them: a score of 10 gives 15.
        ExampleScene s = Play.Level1(() => Data.SaveEarnedStars(5));
        Play.Place(s, GameObject.Find("Square/obstacle/1").transform.GetChild(1).position);
        int score = int.Parse(Play.Text("Score"));
        Assert.True(score > 0);

        // Any object that collides with 2.Bottom is deactivated, even one outside the level, as
        // this bare new object shows.
        GameObject obstacle = new GameObject("obstacle");
        GameObject.Find("2.Bottom").SendMessage("OnCollisionEnter", new Collision { gameObject = obstacle });
        Assert.False(obstacle.activeSelf);

        // Both cases lose: true places the player on the first part whose colour differs from the
        // dot's, and false places it on the bottom.
        if (byPart)
            Play.Place(s, Play.Parts(s).First(p => p.GetComponent<tk2dSprite>().color != Play.DotSprite(s).color).transform.position);
        else
            Play.Place(s, GameObject.Find("2.Bottom").transform.position);
        s.Wait(1.5f);
        Assert.Equal(_eSceneGameOver, s.App._eActualScene);
        Assert.Equal("5.SceneGameOver", Play.Shown(s));
        // The level number is padded to three digits, so level 1 reads 001, and a loss marks
        // neither completion nor the next unlock.
        Assert.Equal("001\nLEVEL FAILED", Play.Text("ResultText"));
        Assert.Equal(5 + score, Data.LoadEarnedStars());
        Assert.Equal("" + (5 + score), Play.Text("TotalStars"));
        Assert.False(Data.LoadLevelCompleted(1));
        Assert.False(Data.LoadLevelUnlocked(2));
    }

    [Fact]
    public void FinishWinsSavesProgressAndRestartPlaysNextLevelOrSameAfterLoss()
    {
        ExampleScene s = Play.Level1();
        Play.Place(s, GameObject.Find("Finish").transform.position);
        s.Wait(2f);
        Assert.Equal("5.SceneGameOver", Play.Shown(s));
        Assert.Equal("001\nLEVEL COMPLETE", Play.Text("ResultText"));
        Assert.True(Data.LoadLevelCompleted(1));
        Assert.True(Data.LoadLevelUnlocked(2));

        // After a win, Restart loads the next level, so level 2's objects appear; after the loss
        // below, it reloads level 2 and puts the player back at the origin.
        Play.Go(s, "BtnRestart");
        Assert.Equal("3.SceneGame", Play.Shown(s));
        Assert.Equal(Play.LevelObjects(2), Play.Children(s));

        Play.Place(s, GameObject.Find("2.Bottom").transform.position);
        s.Wait(1.5f);
        Assert.Equal("002\nLEVEL FAILED", Play.Text("ResultText"));
        Play.Go(s, "BtnRestart");
        Assert.Equal("3.SceneGame", Play.Shown(s));
        Assert.Equal(Play.LevelObjects(2), Play.Children(s));
        Assert.Equal(Vector3.zero, s.Player.transform.position);
    }

    [Fact]
    public void PauseButtonEscapeAndFocusPauseEscapeResumesAndStepsBack()
    {
        ExampleScene s = Play.Level1();
        // Escape toggles between game and pause, with each change checked after 1.5 seconds; a
        // focus change pauses a running game but leaves a paused one paused.
        Play.Go(s, "BtnPause");
        Assert.Equal(_eSceneGamePause, s.App._eActualScene);
        Assert.Equal("4.ScenePause", Play.Shown(s));
        Assert.Equal("PAUSE", Play.Text("PauseTitle"));
        s.Key(KeyCode.Escape);
        s.Wait(1.5f);
        Assert.Equal("3.SceneGame", Play.Shown(s));
        s.Key(KeyCode.Escape);
        s.Wait(1.5f);
        Assert.Equal("4.ScenePause", Play.Shown(s));
        Play.Go(s, "BtnResume");
        Assert.Equal("3.SceneGame", Play.Shown(s));
        s.Focus();
        s.Wait(1.5f);
        Assert.Equal(_eSceneGamePause, s.App._eActualScene);
        Assert.Equal("4.ScenePause", Play.Shown(s));
        s.Focus();
        s.Wait(1.5f);
        Assert.Equal("4.ScenePause", Play.Shown(s));
        // This Escape resumes the game, so the player can be placed on the bottom and lose.
        s.Key(KeyCode.Escape);
        s.Wait(1.5f);

        Play.Place(s, GameObject.Find("2.Bottom").transform.position);
        s.Wait(1.5f);
        Assert.Equal("5.SceneGameOver", Play.Shown(s));
        // From game over, Escape steps back to level selection and then to the menu; on the menu
        // it sets the quit flag at once, with no wait.
        s.Key(KeyCode.Escape);
        s.Wait(1.5f);
        Assert.Equal("2.SceneLevels", Play.Shown(s));
        s.Key(KeyCode.Escape);
        s.Wait(1.5f);
        Assert.Equal("2.SceneMenu", Play.Shown(s));
        Assert.False(Application.quitRequested);
        s.Key(KeyCode.Escape);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ShopBuysWithEnoughStarsRefusesTooFewAndSelectsUnlocked()
    {
        // With 30 stars saved, clicking 2.Character buys character 1: it is unlocked and selected,
        // and its price from _CHARACTER_DATA is taken off the stars. Object names count from 1,
        // while character indexes count from 0.
        ExampleScene s = Play.Load(1080, () => Data.SaveEarnedStars(30));
        Play.Go(s, "BtnShop");
        Assert.Equal("30", Play.Text("EarnedStars"));
        Assert.Equal("p1", Play.DotSprite(s).spriteName);

        s.Click("2.Character");
        Assert.True(Data.IsCharacterUnlocked(1));
        Assert.Equal(1, Data.LoadSelectedCharacter());
        Assert.Equal(30 - Data._CHARACTER_DATA[1], Data.LoadEarnedStars());
        Assert.Equal("" + (30 - Data._CHARACTER_DATA[1]), Play.Text("EarnedStars"));
        Assert.False(GameObject.Find("2.Character").GetComponent<ButtonCharacter>()._components._goBtnLock.activeSelf);

        // Character 2 is refused with the stars that are left, so the selection and the star count
        // stay the same and a message appears.
        s.Click("3.Character");
        Assert.False(Data.IsCharacterUnlocked(2));
        Assert.Equal(1, Data.LoadSelectedCharacter());
        Assert.Equal(30 - Data._CHARACTER_DATA[1], Data.LoadEarnedStars());
        Assert.Equal("Not enough stars", Play.Message("1.Message")._goFntMessage.GetComponent<EasyFontTextMesh>().Text);

        // Clicking an owned character only selects it: the dot sprite follows the selection, p1
        // for 0 and p2 for 1, and no stars are charged a second time.
        s.Click("1.Character");
        Assert.Equal(0, Data.LoadSelectedCharacter());
        Assert.Equal("p1", Play.DotSprite(s).spriteName);
        s.Click("2.Character");
        Assert.Equal(1, Data.LoadSelectedCharacter());
        Assert.Equal("p2", Play.DotSprite(s).spriteName);
        Assert.Equal(30 - Data._CHARACTER_DATA[1], Data.LoadEarnedStars());
    }

    [Fact]
    public void ExportLogsAllLevelsAsOneJsonArray()
    {
        ExampleScene s = Play.Load();
        // Console output is redirected into a StringWriter and restored in finally, so the shared
        // console is back even if ExportLevels throws.
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        try
        {
            s.ExportLevels();
        }
        finally
        {
            Console.SetOut(console);
        }
        string text = log.ToString();
        // The JSON starts on the line after the last "path: ", so "path: x\n[[1],[2]]" gives
        // "[[1],[2]]". If that text is absent, LastIndexOf gives -1 and IndexOf throws
        // ArgumentOutOfRangeException.
        string json = text.Substring(text.IndexOf('\n', text.LastIndexOf("path: ")) + 1);
        int[][] levels = JsonSerializer.Deserialize<int[][]>(json);
        Assert.Equal(200, levels.Length);
        // Levels are numbered from 1 while the array starts at 0, so level 1 is element 0, and
        // each element must equal the contents of that level's file.
        for (int level = 1; level <= 200; level++)
            Assert.Equal(Play.LevelFile(level), levels[level - 1]);
    }
}
