/*
 * Each test builds a fresh scene through the Play helpers, which clear saved prefs and seed the
 * random generator with 7, so rolls and starting state repeat from run to run. The tests check
 * text selection by device language, text entry parsing, level path numbering, the timing of
 * screen animations, input blocking during screen changes, obstacle motion per frame, colour
 * collisions and camera shake. The "Engine" collection runs them one at a time, since they share
 * one running engine.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using static AppController.eScenes;

// The rules, branches and error paths the jobs rest on.
[Collection("Engine")]
public class RuleTests
{
    /// <summary>
    /// Slovak and Czech are expected to get the English text, unlike German and Italian.
    /// </summary>
    [Theory]
    [InlineData(SystemLanguage.German, "LEVEL VERLOREN")]
    [InlineData(SystemLanguage.Slovak, "LEVEL FAILED")]
    [InlineData(SystemLanguage.Czech, "LEVEL FAILED")]
    [InlineData(SystemLanguage.Italian, "LIVELLO FALLITO")]
    public void TextFollowsDeviceLanguage(SystemLanguage language, string lose)
    {
        Assert.Equal(lose, Play.Load(language: language).App.GetConfigTexts().getString(TextConfig._TEXT_LOSE));
    }

    [Fact]
    public void TextEntrySplitsIntoTextAndSizeAndMissingSizeIsZero()
    {
        ExampleScene s = Play.Load();
        // The title's size is expected to come from the size part of the loaded text entry.
        Assert.Equal(1.2f, s.App._gameScenes._goSceneSelectLevel.GetComponent<SceneLevel>()._components._goFntTitle.GetComponent<EasyFontTextMesh>().Size, 3);
        TextConfigData data = new TextConfigData();
        // Only the English pause entry is set, with no size part, so its height is expected to
        // read 0.
        data._sPause[TextConfig._LANG_EN] = "PAUSED";
        TextConfig texts = s.App.GetConfigTexts();
        texts.loadConfig(data);
        // Entries the new data leaves unset are expected to keep their earlier text and size.
        Assert.Equal("INSTRUCTIONS", texts.getString(TextConfig._TEXT_INSTRUCTIONS));
        Assert.Equal(1.2f, texts.getTextHeight(TextConfig._TEXT_INSTRUCTIONS), 3);
        Assert.Equal("PAUSED", texts.getString(TextConfig._TEXT_PAUSE));
        Assert.Equal(0f, texts.getTextHeight(TextConfig._TEXT_PAUSE));
        Assert.Equal("ALL ACHIEVEMENTS", texts.getString(TextConfig._TEXT_ACHIEVEMENT_ALL));
    }

    [Fact]
    public void LevelPathsFromIndexAndFromButtonNames()
    {
        ExampleScene s = Play.Load();
        // The index is zero-based and each folder holds 20 levels: index 20 is level 21, (21 - 1)
        // / 20 + 1 = 2, so folder "02".
        Assert.Equal("01/levels1", s.App.GenerateLevelPath(0));
        Assert.Equal("01/levels20", s.App.GenerateLevelPath(19));
        Assert.Equal("02/levels21", s.App.GenerateLevelPath(20));
        Assert.Equal("10/levels200", s.App.GenerateLevelPath(199));

        // Passing true includes inactive objects, so buttons in hidden worlds are counted too.
        ButtonLevel[] buttons = s.App._gameScenes._goSceneSelectLevel.GetComponentsInChildren<ButtonLevel>(true);
        Assert.Equal(200, buttons.Length);
        ButtonLevel b45 = buttons.Single(b => b.name == "5.Level45");
        Assert.Equal("3.World", b45.transform.parent.name);
        Assert.Equal(45, b45.GetLevelNum());
        // 45 gives (45 - 1) / 20 + 1 = 3, so folder "03".
        Assert.Equal("03/levels45", b45.GetLevelPath());
        foreach (ButtonLevel b in buttons)
        {
            // The number is read from the text after "Level"; 5 is that word's length.
            int level = int.Parse(b.name.Substring(b.name.IndexOf("Level") + 5));
            Assert.Equal(level, b.GetLevelNum());
            Assert.Equal(s.App.GenerateLevelPath(level - 1), b.GetLevelPath());
        }
    }

    private static string Delays(Scene scene, bool hide)
    {
        // Invariant culture keeps the decimal point as "." on any machine locale.
        return string.Join(" ", scene.GetAllAnimationElements().Cast<AudioVideoComponent>()
            .Select(e => (hide ? e._fHideDelay : e._fShowDelay).ToString("0.00", CultureInfo.InvariantCulture)));
    }

    [Fact]
    public void SceneChainsDelaysInListOrderAndReverseUsesShowLength()
    {
        Scenes scenes = Play.Load().App._gameScenes;
        Scene menu = scenes._goSceneMenu.GetComponent<SceneMenu>();
        // Menu show delays step by 0.20 and hide delays step by 0.15.
        Assert.Equal("0.00 0.20 0.40 0.60", Delays(menu, false));
        Assert.Equal("0.00 0.15 0.30 0.45", Delays(menu, true));
        Assert.Equal(0.8f, menu.GetShowTime(), 3);
        Assert.Equal(0.6f, menu.GetHideTime(), 3);

        Scene shop = scenes._goSceneShop.GetComponent<SceneShop>();
        Assert.True(shop._bReverseAnimation);
        Assert.Equal("0.00 0.20 0.40", Delays(shop, false));
        // With reverse animation, hide delays run in the opposite order to show delays.
        Assert.Equal("0.40 0.20 0.00", Delays(shop, true));
        Assert.Equal(0.6f, shop.GetShowTime(), 3);
        // The shop's hide time is expected to equal its show time.
        Assert.Equal(0.6f, shop.GetHideTime(), 3);

        // Calling Init a second time must leave both times unchanged.
        menu.Init(menu._appController, false);
        Assert.Equal(0.8f, menu.GetShowTime(), 3);
        Assert.Equal(0.6f, menu.GetHideTime(), 3);
    }

    [Fact]
    public void SceneHidesElementsAfterDelayAndButtonShowActivatesThroughBase()
    {
        Scene menu = Play.Load().App._gameScenes._goSceneMenu.GetComponent<SceneMenu>();
        // After the delay and the run time, every element should have its hide clip set.
        menu.HideWithDelay(0.2f);
        Engine.Run(1f);
        foreach (AudioVideoComponent element in menu.GetAllAnimationElements())
            Assert.Equal(element._animations._acHide, element.GetComponent<Animation>().clip);

        AudioVideoComponent button = (AudioVideoComponent)menu.GetAllAnimationElements()[0];
        // Show is expected to reactivate an element whose GameObject was switched off.
        button.gameObject.SetActive(false);
        button.Show();
        Assert.True(button.gameObject.activeSelf);
    }

    [Fact]
    public void InputIsBlockedDuringTransition()
    {
        ExampleScene s = Play.Load();
        s.Click("BtnLevels");
        // The click starts a transition, and input stays disabled until it ends.
        Assert.False(s.App._bEnableInput);
        s.Key(KeyCode.Escape);
        // Escape during the transition is ignored, so the scene stays on level select.
        Assert.Equal(_eSceneSelectLevel, s.App._eActualScene);
        s.Wait(1.5f);
        Assert.True(s.App._bEnableInput);
        Assert.Equal("2.SceneLevels", Play.Shown(s));
        // Once input is enabled again, Escape goes back to the menu.
        s.Key(KeyCode.Escape);
        Assert.Equal(_eSceneMenu, s.App._eActualScene);
    }

    private static Transform Moving(ExampleScene s, eBehavior behavior, eBevSpeed speed)
    {
        GameObject prefab = ExampleScene.Obstacle("Test", behavior, speed, Vector3.zero, new[] { Vector3.zero }, 1);
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(0f, 50f, 0f), Quaternion.identity);
        go.GetComponent<Obstacle>().Init(s.Game);
        // Child 0 of the obstacle is the part that turns or slides.
        return go.transform.GetChild(0);
    }

    [Fact]
    public void ObstacleTurnsAtItsSpeedAndSlideWrapsWithinBand()
    {
        ExampleScene s = Play.Load();
        Transform slow = Moving(s, eBehavior._eSimple, eBevSpeed._eSlow);
        Transform fast = Moving(s, eBehavior._eSimple, eBevSpeed._eFast);
        Transform high = Moving(s, eBehavior._eSimple, eBevSpeed._eHigh);
        Transform right = Moving(s, eBehavior._eRight, eBevSpeed._eFast);
        Transform wrapRight = Moving(s, eBehavior._eMoveRight, eBevSpeed._eFast);
        Transform wrapLeft = Moving(s, eBehavior._eMoveLeft, eBevSpeed._eFast);
        Transform slide = Moving(s, eBehavior._eMoveRight, eBevSpeed._eSlow);
        Assert.InRange(wrapRight.position.x, -13f, 0f);
        wrapRight.position = new Vector3(-0.05f, 50f, 0f);
        wrapLeft.position = new Vector3(-14.45f, 50f, 0f);
        slide.position = new Vector3(-5f, 50f, 0f);
        Engine.Frame();
        // One frame turns the parts by 0.45, 1.15 and 1.45 degrees for slow, fast and high;
        // _eRight turns by the same step the other way, so it reads 360 - 1.15.
        Assert.Equal(0.45f, slow.eulerAngles.z, 3);
        Assert.Equal(1.15f, fast.eulerAngles.z, 3);
        Assert.Equal(1.45f, high.eulerAngles.z, 3);
        Assert.Equal(360f - 1.15f, right.eulerAngles.z, 3);
        // The slide band runs from -14.5 to 0. Fast moves 0.1 per frame, so -0.05 becomes 0.05,
        // passes 0 and wraps to -14.5. Moving left, -14.45 becomes -14.55 and wraps to 0. Slow
        // moves 0.05, so -5 becomes -4.95.
        Assert.Equal(-14.5f, wrapRight.position.x, 3);
        Assert.Equal(0f, wrapLeft.position.x, 3);
        Assert.Equal(-4.95f, slide.position.x, 3);
        Engine.Frame();
        // After the wrap the step continues: -14.5 becomes -14.4, and 0 becomes -0.1.
        Assert.Equal(-14.4f, wrapRight.position.x, 3);
        Assert.Equal(-0.1f, wrapLeft.position.x, 3);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void PartOfDotsColourPassesOtherColourEndsGame(int slot)
    {
        ExampleScene s = Play.Level1();
        DotController dot = s.Player.GetComponent<DotController>();
        // The dot's colour is changed only when it differs from the slot's colour.
        if (dot._eActualColor != Play.Order[slot])
            dot.ChangeColor(Play.Order[slot]);
        Assert.Equal(s.Game.GetColor(slot), Play.DotSprite(s).color);

        // Touching a part of the dot's own colour must not end the game. Touching a part of any
        // other colour must end it.
        Play.Place(s, Play.Parts(s).First(p => p.GetComponent<tk2dSprite>().color == s.Game.GetColor(slot)).transform.position);
        Assert.False(s.Game.IsGameOver());
        Play.Place(s, Play.Parts(s).First(p => p.GetComponent<tk2dSprite>().color != s.Game.GetColor(slot)).transform.position);
        Assert.True(s.Game.IsGameOver());
        // The game-over screen shows only after the 1.5 second transition.
        s.Wait(1.5f);
        Assert.Equal(_eSceneGameOver, s.App._eActualScene);
    }

    [Fact]
    public void WideScreenHitShakesTheSecondCameraOnly()
    {
        // A 2048 width is expected to make a hit shake the second camera.
        ExampleScene s = Play.Load(2048);
        Play.Go(s, "BtnLevels");
        Play.Go(s, "1.Level1");
        Play.Place(s, Play.Parts(s).First(p => p.GetComponent<tk2dSprite>().color != Play.DotSprite(s).color).transform.position);
        // The extra frame lets the shake begin. The main camera is expected to stay at (0, 5,
        // -10).
        Engine.Frame();
        Assert.Equal(new Vector3(0f, 5f, -10f), s.Camera.transform.position);
        Assert.NotEqual(new Vector3(0f, 5f, -10f), s.CameraSecond.transform.position);
    }
}
