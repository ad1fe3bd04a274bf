// The host's part: what Unity does when it loads the game's scene. It builds, in code, the objects
// that the game's scripts look up, sets their fields as the Inspector would, wakes them and runs
// frames. Art and sounds are blank placeholders. The tests build the same scene through it.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Holds the objects that build creates, so the commands and Show can reach them later. Load
/// creates an instance and builds it; a new instance has all these fields null until build runs.
/// </summary>
public class ExampleScene
{
    // The game's four colours: red, yellow, blue, green (Game.GetColor indexes 0 to 3).
    public static readonly Color[] Colors =
    {
        new Color(0.96f, 0.22f, 0.36f, 1f), new Color(0.98f, 0.88f, 0.06f, 1f),
        new Color(0.21f, 0.88f, 0.95f, 1f), new Color(0.55f, 0.07f, 0.98f, 1f)
    };

    public AppController App;
    public Game Game;
    public GameObject Camera, CameraSecond, Player, ScrollArea, Export;
    /// <summary>
    /// build fills this with one prefab per eElementEditor value, in obstacles; a later value with
    /// the same key overwrites an earlier one.
    /// </summary>
    public Dictionary<eElementEditor, GameObject> Obstacles = new Dictionary<eElementEditor, GameObject>();
    public GameObject ColorSwitcher, FinishLine;

    /// <summary>
    /// Builds and wakes a fresh scene on a device with the given screen width and language.
    /// </summary>
    public static ExampleScene Load(int width, SystemLanguage language = SystemLanguage.English)
    {
        // The width and language are set before build and Wake, so anything that reads them during
        // either step sees the new values. loseEffect reads Screen.width while building to pick
        // its camera.
        Engine.Reset();
        Screen.width = width;
        Application.systemLanguage = language;
        ExampleScene scene = new ExampleScene();
        scene.build();
        // Wake comes after build, so every component field is already assigned when the components
        // wake, as fields set in the Inspector would be.
        Engine.Wake();
        return scene;
    }

    // The commands of the example, each but Wait running one frame.
    public void Click(string name)
    {
        // GameObject.Find returns null for a missing name, and this line would then throw. Program
        // checks the name before it calls this.
        GameObject.Find(name).GetComponent<tk2dUIItem>().Tap();
        Engine.Frame();
    }

    public void Tap()
    {
        // A touch in the Began phase is queued first, and the frame that follows handles it as a
        // new tap.
        Input.AddTouch(TouchPhase.Began);
        Engine.Frame();
    }

    public void Key(KeyCode key)
    {
        Input.PressKey(key);
        Engine.Frame();
    }

    public void Focus()
    {
        Engine.Focus(true);
        Engine.Frame();
    }

    public void Wait(float seconds)
    {
        // Unlike the other commands, this calls Engine.Run for the given time instead of one
        // Frame.
        Engine.Run(seconds);
    }

    public void ExportLevels()
    {
        // Sets the same _bExport flag that would be ticked in the Inspector, then runs one frame.
        Export.GetComponent<ExportLevels>()._bExport = true;
        Engine.Frame();
    }

    /// <summary>
    /// What the screen would show: the scene, the music, every active label and named sprite, the
    /// level buttons' states and, in the game, the dot and the score.
    /// </summary>
    public string Show()
    {
        StringBuilder sb = new StringBuilder();
        AudioSource music = App.GetComponent<AudioSource>();
        sb.AppendLine("scene: " + App._eActualScene + " (" + App._scrActualScene.name + ")");
        // Both the clip name and the playing state are printed, so a stopped clip still shows
        // which track is loaded.
        sb.AppendLine("music: " + (music.clip == null ? "none" : music.clip.name) + (music.isPlaying ? ", playing" : ", stopped"));
        // Both cameras are listed even when off, because the screen width decides which one is in
        // use.
        foreach (GameObject camera in new[] { Camera, CameraSecond })
            sb.AppendLine("camera " + camera.name + (camera.activeSelf ? " on" : " off") + " at " + camera.transform.position);
        // Parts of level buttons are skipped here and summarised on one line below; otherwise the
        // 200 level buttons would flood the output. Newlines become " / " so each label stays on
        // one line.
        foreach (EasyFontTextMesh label in Object.FindObjectsOfType<EasyFontTextMesh>())
            if (!levelPart(label) && !string.IsNullOrEmpty(label.Text))
                sb.AppendLine("label " + label.name + ": " + label.Text.Replace("\n", " / "));
        // The filter drops sprites with no sprite name, the generic children named "Sprite" (star,
        // switcher and finish art) and anything scaled to zero, such as hidden check marks. The
        // parent name is added because many sprites share names like Icon or Lock.
        foreach (tk2dSprite sprite in Object.FindObjectsOfType<tk2dSprite>())
            if (!levelPart(sprite) && sprite.spriteName != null && sprite.name != "Sprite" && sprite.transform.localScale != Vector3.zero)
                sb.AppendLine("sprite " + (sprite.transform.parent == null ? "" : sprite.transform.parent.name + "/") + sprite.name + ": " + sprite.spriteName);
        ButtonLevel[] levels = Object.FindObjectsOfType<ButtonLevel>();
        if (levels.Length > 0)
            sb.AppendLine("levels open: " + string.Join(" ", levels.Where(l => l.IsUnlocked()).Select(l => l.GetLevelNum() + (l.IsCompleted() ? "(done)" : "")))
                + "; locked: " + levels.Count(l => !l.IsUnlocked()));
        // Player sits under ScrollArea, which game() moves under 3.SceneGame. So this section
        // appears only while the game screen and all its ancestors are active.
        if (Player.activeInHierarchy)
        {
            DotController dot = Player.GetComponent<DotController>();
            Transform container = Game._components._goGameContainer.transform;
            // Each child of the container is one spawned obstacle, printed at its world y to two
            // decimals.
            for (int i = 0; i < container.childCount; i++)
            {
                Transform obstacle = container.GetChild(i);
                sb.AppendLine("obstacle " + obstacle.name + " at " + obstacle.position.y.ToString("0.00"));
                // Passing false skips inactive parts, so only the parts present in the scene are
                // listed.
                foreach (Element part in obstacle.GetComponentsInChildren<Element>(false))
                    sb.AppendLine("  part " + obstacle.name + " at (" + part.transform.position.x.ToString("0.00") + ", "
                        + part.transform.position.y.ToString("0.00") + ") " + colour(part.GetComponent<tk2dSprite>().color));
            }
            // The view line is ScrollArea's y, which moves as the view scrolls.
            sb.AppendLine("dot: " + Player.transform.position + " " + dot._eActualColor + ", view " + ScrollArea.transform.position.y.ToString("0.00"));
        }
        return sb.ToString();
    }

    // Names a part's colour as the dot's: the n-th of the game's colours is eColor n + 1.
    private eColor colour(Color color)
    {
        // The colours must be exactly equal. A part coloured with GetColor(2) gives (eColor)3,
        // while any tinted or changed colour falls through to _eNO.
        for (int i = 0; i < 4; i++)
            if (Game.GetColor(i) == color)
                return (eColor)(i + 1);
        return eColor._eNO;
    }

    private static bool levelPart(Component c)
    {
        // True only for direct children of a ButtonLevel object: its Bg, Number, Lock, Unlock and
        // Check.
        return c.transform.parent != null && c.transform.parent.GetComponent<ButtonLevel>() != null;
    }

    private void build()
    {
        // App is created first because Button points every tk2dUIItem at App.gameObject, and every
        // screen below builds buttons.
        GameObject go = Obj("1.AppController", null);
        go.AddComponent<AudioSource>();
        App = go.AddComponent<AppController>();
        // Scenes is assigned to App before it is filled. The same instance then collects the
        // cameras, managers and screens below.
        Scenes scenes = App._gameScenes = new Scenes();
        scenes._auxMenu = Sound("menu", 60f);
        scenes._auxGame = Sound("game", 60f);

        // ScrollArea must exist before the cameras, because camera() stores it in each
        // CameraController. The cameras must exist before loseEffect and player, which refer to
        // them.
        ScrollArea = Obj("ScrollArea", null);
        Camera = camera("1.Camera");
        CameraSecond = camera("1.CameraSecond");
        scenes._goCamera = Camera;
        scenes._goCameraSecond = CameraSecond;
        scenes._goManagerUi = Obj("1.UIManager", null);
        scenes._goManagerUi.AddComponent<tk2dUIManager>();
        scenes._goManager = Obj("3.ConfigManager", null);
        scenes._goManager.AddComponent<ConfigManager>();
        scenes._goManager.AddComponent<TextConfig>();
        scenes._goWinMessage = message("1.Message");
        scenes._goWinMessageSecond = message("1.MessageSecond");
        scenes._goLoseEffect = loseEffect();

        // The screens are built after the cameras and managers. game() in turn builds the player
        // and the obstacle prefabs.
        scenes._goSceneMenu = menu();
        scenes._goSceneSelectLevel = levels();
        scenes._goSceneGame = game();
        scenes._goSceneGamePause = pause();
        scenes._goSceneGameOver = gameOver();
        scenes._goSceneShop = shop();
        scenes._goSceneInstructions = instructions();

        Export = Obj("1.ExportLevels", null);
        Export.AddComponent<ExportLevels>();
    }

    // ---- screens

    private GameObject menu()
    {
        GameObject go = Obj("2.SceneMenu", null);
        go.AddComponent<SceneMenu>()._components = new SceneMenuComponents
        {
            _goBtnLevels = Button<ButtonNavigation>("BtnLevels", go, "buttonShowLevels"),
            _goBtnShop = Button<ButtonNavigation>("BtnShop", go, "buttonShowCharacters"),
            _goBtnInstructions = Button<ButtonNavigation>("BtnInstructions", go, "buttonShowInstructions"),
            _goBtnSounds = Button<ButtonNavigation>("2.BtnSounds", go, "buttonMusic")
        };
        return go;
    }

    private GameObject levels()
    {
        GameObject go = Obj("2.SceneLevels", null);
        GameObject worlds = Obj("Worlds", go);
        // There are 10 worlds of 20 buttons each. The name joins the position in the world with
        // the overall number: world 3, i = 3 gives "3.Level43" under "3.World", since (3 - 1) * 20
        // + 3 = 43.
        for (int world = 1; world <= 10; world++)
        {
            GameObject parent = Obj(world + ".World", worlds);
            for (int i = 1; i <= 20; i++)
            {
                GameObject button = Button<ButtonLevel>(i + ".Level" + ((world - 1) * 20 + i), parent, "buttonSelectLevel");
                button.GetComponent<ButtonLevel>()._components = new ButtonLevelComponents
                {
                    _goButtonBg = Sprite("Bg", button, null).gameObject,
                    _goButtonLabel = Label("Number", button, false),
                    _goButtonLock = Sprite("Lock", button, "lock").gameObject,
                    _goButtonUnlock = Sprite("Unlock", button, "unlock").gameObject,
                    _goButtonCheck = Sprite("Check", button, "check").gameObject
                };
                // The check mark starts hidden by zero scale rather than by deactivation. Show
                // skips zero-scaled sprites.
                button.GetComponent<ButtonLevel>()._components._goButtonCheck.transform.localScale = Vector3.zero;
            }
        }
        go.AddComponent<SceneLevel>()._components = new SceneLevelComponents
        {
            _goBtnBack = Button<ButtonNavigation>("BtnLevelsBack", go, "buttonBack"),
            _goLevels = worlds,
            _goFntTitle = Label("Title", go, true)
        };
        return go;
    }

    private GameObject game()
    {
        GameObject go = Obj("3.SceneGame", null);
        go.AddComponent<AudioSource>();
        // After this, ScrollArea and everything built under it (the container and the player) are
        // descendants of 3.SceneGame.
        ScrollArea.transform.parent = go.transform;
        // Spawned obstacles go under this container, which Show walks child by child.
        GameObject container = Obj("GameContainer", ScrollArea);
        container.AddComponent<Animation>();
        container.AddComponent<UniveralComponents>()._animations = Animations();

        // player() writes into both cameras' CameraController components, so it must run after
        // camera().
        Player = player();
        GameObject bottom = Obj("2.Bottom", go);
        // A wide collider below the start; its size spans the same 40 units as the camera's scroll
        // trigger and the finish line.
        bottom.transform.position = new Vector3(0f, -8f, 0f);
        bottom.AddComponent<BoxCollider>().size = new Vector3(40f, 1f, 10f);
        bottom.AddComponent<BottomController>();

        GameObject score = Label("Score", go, true);
        Obj("Wave", score).AddComponent<ParticleSystem>();
        GameObject effect = Obj("StartEffect", go);
        effect.AddComponent<StartEffect>()._components = new StartEffectComponents
        {
            _goSprBackground = Sprite("Black", effect, "black").gameObject,
            _cDefaultColor = new Color(0f, 0f, 0f, 1f)
        };
        go.AddComponent<SceneGame>()._components = new SceneGameComponents
        {
            _goBtnPause = Button<ButtonNavigation>("BtnPause", go, "buttonShowPause"),
            _goFntScore = score,
            _goGameContainer = container,
            _goEffShow = effect
        };

        // Game gets its own copy of the colours; Show's colour() compares parts against
        // Game.GetColor, not against Colors.
        GameComponents parts = new GameComponents
        {
            _goPlayer = Player, _goCamera = Camera, _goCameraSecond = CameraSecond,
            _goGameContainer = container, _colors = (Color[])Colors.Clone(),
            _goPsGetStar = Particles("StarParticles", go), _goPsGetColor = Particles("ColorParticles", go),
            _auxCollectStar = Sound("star", 0.3f), _auxCollectSwitcher = Sound("switch", 0.3f)
        };
        // obstacles fills the prefab fields of parts by reflection before Game is added and given
        // parts, so Game never sees a half-filled set.
        obstacles(parts);
        Game = go.AddComponent<Game>();
        Game._components = parts;
        return go;
    }

    private GameObject pause()
    {
        GameObject go = Obj("4.ScenePause", null);
        go.AddComponent<SceneGamePause>()._components = new SceneGamePauseComponents
        {
            _goBtnBack = Button<ButtonNavigation>("BtnResume", go, "buttonBack"),
            _goBtnHome = Button<ButtonNavigation>("BtnHome", go, "buttonShowLevels"),
            _goFntPause = Label("PauseTitle", go, true)
        };
        return go;
    }

    private GameObject gameOver()
    {
        GameObject go = Obj("5.SceneGameOver", null);
        // restart is built before the screen so that _goSprBnt can be its first child. Button
        // creates the Icon sprite, named btn_replay here, as the first child of a
        // ButtonNavigation.
        GameObject restart = Button<ButtonNavigation>("BtnRestart", go, "Restart");
        go.AddComponent<SceneGameOver>()._components = new SceneGameOverComponents
        {
            _goBtnBack = Button<ButtonNavigation>("BtnGameOverBack", go, "buttonBack"),
            _goBtnShop = Button<ButtonNavigation>("BtnGameOverShop", go, "buttonShowCharacters"),
            _goBtnRestart = restart,
            _goBtnInstruction = Button<ButtonNavigation>("BtnGameOverInstructions", go, "buttonShowInstructions"),
            _goSprBnt = restart.transform.GetChild(0).gameObject,
            _goLogo = Universal(Sprite("Logo", go, "logo").gameObject),
            _goResult = Universal(Obj("Result", go)),
            _goStars = Universal(Sprite("Stars", go, "star_small").gameObject),
            _goFntResults = Label("ResultText", go, false),
            _goFntTotalStars = Label("TotalStars", go, false)
        };
        return go;
    }

    private GameObject shop()
    {
        GameObject go = Obj("6.SceneShop", null);
        GameObject top = Obj("TopPanel", go);
        top.AddComponent<Animation>();
        top.AddComponent<TopPanel>()._animations = Animations();
        GameObject content = Obj("ScrollContent", go);
        content.AddComponent<Animation>();
        content.AddComponent<ScrollContent>()._animations = Animations();
        // One button per entry in _CHARACTER_DATA. Button i shows sprite "p" + (i + 1), so the
        // first character uses p1, the same art the dot starts with.
        GameObject[] characters = new GameObject[Data._CHARACTER_DATA.Length];
        for (int i = 0; i < characters.Length; i++)
        {
            GameObject button = characters[i] = Button<ButtonCharacter>((i + 1) + ".Character", content, "buttonSelectCharacter");
            GameObject frame = Obj("Frame", button);
            Obj("Bg", frame).AddComponent<tk2dSlicedSprite>();
            GameObject unlock = Obj("Unlock", button);
            Sprite("Character", unlock, "p" + (i + 1));
            button.GetComponent<ButtonCharacter>()._components = new ButtonCharComponents
            {
                _goBtnLock = Sprite("Lock", button, "lock").gameObject,
                _goBtnUnlock = unlock,
                _goFntCost = Label("Cost", button, false),
                _goPsUnlocked = Particles("Unlocked", button),
                _goPsSelected = Particles("Selected", button),
                _cSelected = Color.white, _cFree = new Color(0.5f, 0.5f, 0.5f, 1f), _cFontYellow = Colors[1],
                _cUnlockedGreen = new Color(0.37f, 0.78f, 0.31f, 1f), _cUnlockedBlue = new Color(0.37f, 0.78f, 1f, 1f)
            };
        }
        go.AddComponent<SceneShop>()._components = new SceneShopComponents
        {
            _goBtnBack = Button<ButtonNavigation>("BtnShopBack", go, "buttonBack"),
            _goBtnCharacters = characters,
            _goTopPanel = top,
            _goScrollContent = content,
            _goFntPageTitle = Label("ShopTitle", top, false),
            _goFntEarnedStars = Label("EarnedStars", top, false)
        };
        // TopPanel gets the very label object that SceneShop holds as its page title, not a second
        // label.
        top.GetComponent<TopPanel>()._components = new TopPanelComponents { _goTitle = go.GetComponent<SceneShop>()._components._goFntPageTitle };
        return go;
    }

    private GameObject instructions()
    {
        GameObject go = Obj("7.SceneInstructions", null);
        go.AddComponent<SceneInstruction>()._components = new SceneInstructionComponents
        {
            _goBtnBack = Button<ButtonNavigation>("BtnInstructionsBack", go, "buttonBack"),
            _goFntTitle = Label("InstructionsTitle", go, true),
            _goFntRules = Label("Rules", go, true),
            _goFntControls = Label("Controls", go, true)
        };
        return go;
    }

    // ---- cameras, messages, effects

    private GameObject camera(string name)
    {
        GameObject go = Obj(name, null);
        // Both cameras start at the same place; the only difference between them is which one the
        // width selects.
        go.transform.position = new Vector3(0f, 5f, -10f);
        go.AddComponent<Camera>();
        go.AddComponent<tk2dCamera>();
        go.AddComponent<ShakeCamera>();
        // The upper part of the view: while the dot is inside it, the view scrolls up.
        go.AddComponent<BoxCollider>().size = new Vector3(40f, 4f, 10f);
        // Each camera's controller gets ScrollArea now; player() adds _goCharacter later.
        go.AddComponent<CameraController>()._components = new CameraComponents { _goScrollArea = ScrollArea };
        return go;
    }

    private GameObject message(string name)
    {
        GameObject go = Obj(name, null);
        go.AddComponent<Animation>();
        go.AddComponent<MessageController>()._components = new MessageComponents
        {
            _goFntMessage = Label("MessageText", go, false),
            _goSprSubject = Sprite("Icon", go, null).gameObject,
            _animShow = Clip("messageShow", 0.3f),
            _animHide = Clip("messageHide", 0.3f)
        };
        // Hidden until a message is shown.
        go.SetActive(false);
        return go;
    }

    private GameObject loseEffect()
    {
        GameObject go = Obj("1.LoseEffect", null);
        go.AddComponent<AudioSource>();
        go.AddComponent<LoseEffect>()._components = new LoseEffectComponents
        {
            // The effect shakes the camera that the screen width puts in use.
            _goMainCamera = Screen.width >= 1536 ? CameraSecond : Camera,
            _goSprSquare = Sprite("Flash", go, "square").gameObject,
            _auxLevelFail = Sound("fail", 1f),
            _auxLevelWin = Sound("win", 1f)
        };
        return go;
    }

    // ---- game objects

    private GameObject player()
    {
        // The dot is a child of ScrollArea, so it moves with the view as well as on its own.
        GameObject go = Obj("MainCharacter", ScrollArea);
        go.AddComponent<Rigidbody>();
        go.AddComponent<BoxCollider>();
        go.AddComponent<AudioSource>();
        go.AddComponent<DotController>()._components = new DotComponents
        {
            _goSprite = Sprite("Dot", go, "p1").gameObject,
            _goExplosion = Particles("Explosion", go),
            _goMainCamera = Camera,
            _goMainCameraSecond = CameraSecond,
            _cDotColors = (Color[])Colors.Clone(),
            _auxTap = Sound("tap", 0.2f)
        };
        // Both cameras follow the same dot, so whichever one the width selects can track it.
        Camera.GetComponent<CameraController>()._components._goCharacter = go;
        CameraSecond.GetComponent<CameraController>()._components._goCharacter = go;
        return go;
    }

    /// <summary>
    /// Prefabs for every obstacle kind. Four plain shapes serve them all: a spinning ring, a
    /// spinning cross beside the dot's path, a sliding line and dots that run round a square.
    /// </summary>
    private void obstacles(GameComponents parts)
    {
        // Eight points on a circle of radius 3, offset by 22.5 degrees so none lies on an axis.
        // For i = 0 the point is (2.77, 1.15).
        Vector3[] ring = new Vector3[8];
        for (int i = 0; i < 8; i++)
        {
            double angle = (i * 45 + 22.5) * System.Math.PI / 180;
            ring[i] = new Vector3(3f * (float)System.Math.Cos(angle), 3f * (float)System.Math.Sin(angle), 0f);
        }
        // Four arm tips 2.2 from the centre. The pivot chosen below shifts the cross 2.2 left or
        // right of the dot's path.
        Vector3[] cross = { new Vector3(0f, 2.2f, 0f), new Vector3(2.2f, 0f, 0f), new Vector3(0f, -2.2f, 0f), new Vector3(-2.2f, 0f, 0f) };
        Vector3[] line = new Vector3[8];
        // Eight parts 2 units apart, from x = 0 to x = 14.
        for (int i = 0; i < 8; i++)
            line[i] = new Vector3(i * 2f, 0f, 0f);
        // The corners of a 5 by 5 square around the pivot.
        Vector3[] dots = { new Vector3(-2.5f, 2.5f, 0f), new Vector3(2.5f, 2.5f, 0f), new Vector3(2.5f, -2.5f, 0f), new Vector3(-2.5f, -2.5f, 0f) };

        foreach (eElementEditor kind in System.Enum.GetValues(typeof(eElementEditor)))
        {
            // The first two characters of the enum name are dropped. The rest must match a "_go" +
            // name field of GameComponents, because GetField returns null for a missing field and
            // SetValue would then throw.
            string name = kind.ToString().Substring(2);
            GameObject prefab;
            // The tests run in order: names containing "Dot", then names starting with "Cross",
            // then "Line". Every other kind becomes a ring with 2 parts per colour, so its 8 parts
            // run in pairs red, yellow, blue, green.
            if (name.Contains("Dot"))
                prefab = Obstacle(name, eBehavior._eDots, eBevSpeed._eSlow, Vector3.zero, dots, 1);
            else if (name.StartsWith("Cross"))
                prefab = Obstacle(name, name == "CrossRight" ? eBehavior._eRight : eBehavior._eSimple, eBevSpeed._eFast, new Vector3(name == "CrossRight" ? 2.2f : -2.2f, 0f, 0f), cross, 1);
            else if (name == "Line")
                prefab = Obstacle(name, eBehavior._eMoveRight, eBevSpeed._eFast, Vector3.zero, line, 1);
            else
                prefab = Obstacle(name, eBehavior._eRandom, eBevSpeed._eSlow, Vector3.zero, ring, 2);
            Obstacles[kind] = prefab;
            typeof(GameComponents).GetField("_go" + name).SetValue(parts, prefab);
        }

        // The switcher and the finish line are built once, made prefabs and handed to the game in
        // parts, like the obstacles.
        ColorSwitcher = Obj("ColorSwitcher", null);
        ColorSwitcher.AddComponent<BoxCollider>();
        ColorSwitcher.AddComponent<ColorSwitch>();
        Sprite("Sprite", ColorSwitcher, "switcher");
        Engine.MakePrefab(ColorSwitcher);
        parts._goColorSwitcher = ColorSwitcher;

        FinishLine = Obj("FinishLine", null);
        FinishLine.AddComponent<BoxCollider>().size = new Vector3(40f, 1f, 10f);
        FinishLine.AddComponent<FinishController>();
        Sprite("Sprite", FinishLine, "finish");
        Engine.MakePrefab(FinishLine);
        parts._goFinishLine = FinishLine;
    }

    /// <summary>
    /// An obstacle prefab: one moving part around the pivot holding the coloured elements, and a
    /// star in the middle. Consecutive elements share a colour in runs of perColour.
    /// </summary>
    public static GameObject Obstacle(string name, eBehavior behavior, eBevSpeed speed, Vector3 pivot, Vector3[] places, int perColour)
    {
        GameObject go = Obj(name, null);
        GameObject moving = Obj("Parts", go);
        moving.transform.localPosition = pivot;
        GameObject[] elements = new GameObject[places.Length];
        for (int i = 0; i < places.Length; i++)
        {
            GameObject part = elements[i] = Obj("Part" + i, moving);
            part.transform.localPosition = places[i];
            // Colour index is (i / perColour) % 4. With perColour 2, part 5 gives 2, which is
            // blue; with perColour 1, part 5 gives 1, which is yellow.
            part.AddComponent<tk2dSprite>().color = Colors[(i / perColour) % 4];
            part.AddComponent<BoxCollider>().size = new Vector3(1.6f, 1.6f, 1f);
            part.AddComponent<Element>()._components = new ElementComponents { _goSprite = part };
        }
        GameObject star = Obj("Star", go);
        star.AddComponent<BoxCollider>();
        star.AddComponent<Star>();
        Sprite("Sprite", star, "star_small");
        Obj("Glow", star);

        Obstacle obstacle = go.AddComponent<Obstacle>();
        obstacle._fOffset = 4f;
        obstacle._eRotType = eRotateType._eStop;
        // Each array holds a single entry at index 0, so the moving part, its speed and its
        // behavior line up.
        obstacle._components = new ObstacleComponents
        {
            _goObstacles = new[] { moving },
            _goObstaclesElements = elements,
            _eBevSpeed = new[] { speed },
            _eBrhavior = new[] { behavior },
            _goStar = star
        };
        // The object is registered as a prefab only after all its children and components exist.
        Engine.MakePrefab(go);
        return go;
    }

    // ---- small parts

    public static GameObject Obj(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        // With a null parent the object stays at the root of the scene.
        if (parent != null)
            go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// A button whose tk2dUIItem sends buttonPressed, buttonReleased and the action to the
    /// AppController, with a sprite as its first child.
    /// </summary>
    private GameObject Button<T>(string name, GameObject parent, string action) where T : Button, new()
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Animation>();
        go.AddComponent<AudioSource>();
        // A new animation and sound set is made for every button, so no two buttons share clip
        // instances.
        T button = go.AddComponent<T>();
        button._animations = Animations();
        button._sounds = new ElementSounds { _acPressed = Sound("pressed", 0.1f), _acReleased = Sound("released", 0.1f), _acClicked = Sound("clicked", 0.1f) };
        if (button is ButtonNavigation navigation)
            navigation._goSprBtn = Sprite("Icon", go, name == "BtnRestart" ? "btn_replay" : null).gameObject;
        tk2dUIItem item = go.AddComponent<tk2dUIItem>();
        // App must already be set, which build ensures before any screen is built. The clicked
        // action name is sent to App alongside the press and release messages.
        item.target = App.gameObject;
        item.pressMessage = "buttonPressed";
        item.releaseMessage = "buttonReleased";
        item.clickMessage = action;
        return go;
    }

    public static GameObject Label(string name, GameObject parent, bool animated)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<EasyFontTextMesh>();
        // Animated labels get the same show, hide, press and release clips as other UI elements,
        // through Universal.
        return animated ? Universal(go) : go;
    }

    private static GameObject Universal(GameObject go)
    {
        go.AddComponent<Animation>();
        go.AddComponent<UniveralComponents>()._animations = Animations();
        return go;
    }

    public static tk2dSprite Sprite(string name, GameObject parent, string spriteName)
    {
        tk2dSprite sprite = Obj(name, parent).AddComponent<tk2dSprite>();
        // A null sprite name is allowed and marks art-less sprites; Show leaves them out.
        sprite.spriteName = spriteName;
        return sprite;
    }

    private static GameObject Particles(string name, GameObject parent)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<ParticleSystem>();
        return go;
    }

    public static ElementAnimations Animations()
    {
        // A new instance is returned on every call, so each element gets its own clips.
        return new ElementAnimations
        {
            _acShow = Clip("show", 0.2f), _acHide = Clip("hide", 0.15f),
            _acPressed = Clip("pressed", 0.1f), _acReleased = Clip("released", 0.1f)
        };
    }

    public static AnimationClip Clip(string name, float length)
    {
        return new AnimationClip { name = name, length = length };
    }

    public static AudioClip Sound(string name, float length)
    {
        return new AudioClip { name = name, length = length };
    }
}
