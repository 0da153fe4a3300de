// The DressForWork scene as its scene file would hold it: the player's and the AI's tracks of four
// platforms, the finish across both, the two walkers with every character's parts, and the UI.
// Art is blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using BizKit.Essentials;
using Cinemachine;
using DressForWork;
using EpicToonFX;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Scene;

public static class DressForWorkScene
{
    /// <summary>
    /// The AI track runs parallel to the player's, 3 units along x; the finish further down is
    /// placed and sized from this value so it spans both tracks.
    /// </summary>
    private const float AITrackX = 3;

    public static void Build(int levelNumber)
    {
        var camera = Make("Main Camera", null, new Vector3(0, 0, -10));
        // The tag is what lets Camera.main find this camera, and Host.Look calls Camera.main to
        // turn colliders into screen positions.
        camera.tag = "MainCamera";
        camera.Add<Camera>();

        var player = Walker<Player>("Player", 0);
        player.gameObject.tag = "Player";
        var ai = Walker<AI>("AI", AITrackX);
        var playerPlatforms = Track("", 0);
        var aiPlatforms = Track("AI", AITrackX);
        // The finish sits midway between the tracks at x 1.5, and its 6-wide box reaches from -1.5
        // to 4.5, so it covers both walkers at x 0 and x 3. At z 50 it lies beyond the last
        // platform, which is at z 40 when the part values run 0 to 3.
        var finish = Make("FinishPlatform", null, new Vector3(AITrackX / 2, 0, 50));
        finish.Add<BoxCollider>(("size", new Vector3(6, 2, 2)), ("isTrigger", true));
        finish.Add<FinishPlatform>();

        var levelsData = ScriptableObject.CreateInstance<LevelsData>();
        // Both levels point at the player's platforms; only the objective character differs
        // between them.
        levelsData.Levels = new List<LevelDataWithObjective> { Level(CharacterName.Nurse, playerPlatforms), Level(CharacterName.Lawyer, playerPlatforms) };

        var cameras = Make("CameraManager");
        var cameraManager = cameras.Add<CameraManager>(("m_followCamera", VirtualCamera("FollowCamera", cameras)),
            ("m_judgmentCamera", VirtualCamera("JudgmentCamera", cameras)), ("m_playerJudgmentCamera", VirtualCamera("PlayerJudgmentCamera", cameras)),
            ("m_aiJudgmentCamera", VirtualCamera("AIJudgmentCamera", cameras)), ("m_cameraTweenDuration", 1f));
        Make("TapDetector").Add<TapDetector>();

        // The GameManager is built last, so every controller, manager and UI it is handed already
        // exists.
        Make("GameManager").Add<GameManager>(("LevelNumber", levelNumber),
            ("levelManager", Make("LevelManager").Add<LevelManager>(("m_levelsData", levelsData), ("PlayerPlatformAreas", playerPlatforms), ("AIPlatformAreas", aiPlatforms))),
            ("uiController", UserInterface()),
            ("playerController", Make("PlayerController").Add<PlayerController>(("m_Player", player))),
            ("aiController", Make("AIController").Add<AIController>(("m_AI", ai))),
            ("m_inputController", Make("InputController").Add<InputController>()),
            ("m_cameraManger", cameraManager),
            ("m_judgementController", Make("JudgementController").Add<JudgementController>()),
            ("m_effectsController", Make("EffectsController").Add<EffectsController>(("m_playerEffect", ClothEffects(player)), ("m_aiEffect", ClothEffects(ai)))),
            ("m_cursorIcon", new Texture2D { name = "Cursor" }));
    }

    /// <summary>
    /// A walker whose characters are built by CharactorCreator, as the editor would; every part
    /// starts hidden until it is chosen.
    /// </summary>
    private static T Walker<T>(string name, float x) where T : Player
    {
        var body = Make(name, null, new Vector3(x, 0, 0));
        body.Add<BoxCollider>(("size", new Vector3(1, 2, 1)));
        body.Add<Rigidbody>();
        var characters = Make("Characters", body.transform);
        // This makes one ChangableItem for every character and part pair, named character_part.
        // They must exist before GenerateCharacter runs below.
        foreach (var character in Enum.GetValues<CharacterName>())
        {
            foreach (var part in Enum.GetValues<ClothPartName>())
                Make($"{character}_{part}", characters.transform).Add<ChangableItem>(("CharacterName", character), ("ClothPartName", part));
        }
        characters.Add<CharactorCreator>(("m_characterTransform", characters.transform)).GenerateCharacter();

        // The characters are gathered before any part is hidden, because GetComponentsInChildren
        // leaves inactive objects out.
        var walker = body.Add<T>(("Characters", characters.transform.GetComponentsInChildren<Character>().ToList()), ("Animator", body.Add<Animator>()));
        // PlayerMove is given the walker's own Animator, so both drive the same animator.
        walker.PlayerMove = body.Add<PlayerMove>(("MainBody", body.transform), ("Speed", 2f), ("Animator", walker.Animator));
        // This hides each character's six parts, so none shows until it is chosen.
        walker.Characters.SelectMany(x => new[] { x.CharacterData.Hair, x.CharacterData.HeadStuff, x.CharacterData.NeckStuff, x.CharacterData.Chest, x.CharacterData.Hip, x.CharacterData.Foots })
            .ToList().ForEach(x => x.gameObject.SetActive(false));
        return walker;
    }

    private static Effect ClothEffects(Player walker)
    {
        var effects = Make("Effects", walker.transform);
        var change = Make("ClothChangeEffect", effects.transform);
        var sparkles = Make("Sparkles", change.transform);
        sparkles.Add<ParticleSystem>();
        var smoke = Make("Smoke", change.transform).Add<ParticleSystem>();
        // The change effect and the finish effect start hidden.
        change.SetActive(false);
        var finish = Make("FinishEffect", effects.transform);
        finish.SetActive(false);
        // The anchor points sit above the walker's origin at heights 1.8, 1.2, 0.6 and 0.
        return effects.Add<Effect>(("m_onClothChangeEffectParent", change), ("m_etfxLoopScript", sparkles.Add<ETFXLoopScript>()),
            ("m_changeClothEffect", smoke), ("m_finishEffect", finish.Add<ParticleSystem>()),
            ("m_hairTransform", Make("HairPoint", walker.transform, new Vector3(0, 1.8f, 0)).transform),
            ("m_upperbodyTransform", Make("UpperBodyPoint", walker.transform, new Vector3(0, 1.2f, 0)).transform),
            ("m_lowerbodyTransform", Make("LowerBodyPoint", walker.transform, new Vector3(0, 0.6f, 0)).transform),
            ("m_shoesTransform", Make("ShoesPoint", walker.transform).transform));
    }

    /// <summary>
    /// Four platforms of length 8, ten apart along z, laid out by InitialPlatform as the editor
    /// would.
    /// </summary>
    private static List<PlatformArea> Track(string prefix, float x)
    {
        var track = new List<PlatformArea>();
        foreach (var part in Enum.GetValues<ClothPartName>())
        {
            // An empty prefix names the player's platforms and "AI" names the AI's, so the two
            // tracks get different names. Each platform's z is 10 + 10 × part value; for part
            // values 0 to 3 that gives z 10, 20, 30 and 40.
            var platform = Make($"{prefix}{part}Platform", null, new Vector3(x, 0, 10 + 10 * (int)part));
            var area = Make("Area", platform.transform);
            var billboard = Make("Billboard", platform.transform, new Vector3(0, 2, 0));
            // Each platform gets its own material named after it, so no two billboards share one.
            var material = new Material(Shader.Find("Specular")) { name = "Bilboard_Material_" + platform.name };
            var platformArea = platform.Add<PlatformArea>(("ClothPartName", part), ("ChooseTime", 3f), ("PlatformLength", 8f),
                ("BillboardObject", billboard.Add<Billboard>(("MeshRenderer", billboard.Add<MeshRenderer>(("sharedMaterial", material))))),
                ("ColliderArea", area.Add<AreaCollider>(("m_boxCollider", area.Add<BoxCollider>(("size", new Vector3(2, 2, 1)), ("isTrigger", true))))),
                ("Ground", Make("Ground", platform.transform).transform));
            // The Billboard is created before its PlatformArea exists, so its link back to the
            // area is set here, after the area is added.
            platformArea.BillboardObject.PlatformArea = platformArea;
            // InitialPlatform runs only after every field above is set, because the layout depends
            // on the length, the billboard, the collider and the ground.
            platformArea.InitialPlatform();
            track.Add(platformArea);
        }
        return track;
    }

    private static LevelDataWithObjective Level(CharacterName objective, List<PlatformArea> platforms)
    {
        return new LevelDataWithObjective
        {
            ObjectiveCharacter = objective,
            LevelDatas = new LevelData
            {
                data = platforms.Select(platform => new PlatformDataWithIcons
                {
                    ClothPartName = platform.ClothPartName,
                    PlatformArea = platform,
                    Icon = Enum.GetValues<CharacterName>().Select(x => new ClothIcon { CharacterName = x, Sprite = new Sprite { name = $"{x}_{platform.ClothPartName}_Icon" } }).ToList(),
                }).ToList(),
            },
        };
    }

    private static CinemachineVirtualCamera VirtualCamera(string name, GameObject parent)
    {
        return Make(name, parent.transform).Add<CinemachineVirtualCamera>();
    }

    /// <summary>
    /// A panel whose canvas group starts transparent; it fades in when shown.
    /// </summary>
    private static GameObject Panel(string name, Transform parent, float y = 0)
    {
        var panel = Make(name, parent, new Vector3(0, y, 0));
        // The panel starts transparent, so it is invisible even once it is made active.
        panel.Add<CanvasGroup>(("alpha", 0f));
        return panel;
    }

    private static UIController UserInterface()
    {
        var canvas = Make("Canvas").transform;

        var countDown = Panel("CountDown", canvas);
        var icons = Enumerable.Range(1, 3).Select(i =>
        {
            var icon = Make($"Icon{i}", countDown.transform);
            return icon.Add<UIElement>(("Button", icon.Add<Button>()), ("Image", icon.Add<Image>()), ("Background", Make("Background", icon.transform).Add<Image>()),
                ("Selection", Make("Selection", icon.transform).Add<Image>(("color", new Color(1, 1, 0, 0)))));
        }).ToList();
        var countDownUI = countDown.Add<CountDownUI>(("m_canvasGroup", countDown.GetComponent<CanvasGroup>()), ("m_bar", Make("Bar", countDown.transform).Add<Image>()));

        var tapToStart = Make("TapToStart", canvas);
        tapToStart.Add<Text>(("text", "Tap to start"));
        // TapToStart is not a Panel and is not hidden below: it is the only UI showing at start,
        // at alpha 0.3.
        var beforeGameStartUI = tapToStart.Add<BeforeGameStartUI>(("m_canvasGroup", tapToStart.Add<CanvasGroup>(("alpha", 0.3f))));

        var objective = Panel("Objective", canvas);
        var objectiveUI = objective.Add<ObjectiveUI>(("m_canvasGroup", objective.GetComponent<CanvasGroup>()), ("m_text", objective.Add<Text>()));

        var indicator = Panel("Indicator", canvas);
        var indicatorUI = indicator.Add<IndicatorUI>(("m_canvasGroup", indicator.GetComponent<CanvasGroup>()), ("m_background", indicator.Add<Image>()),
            ("m_text", indicator.Add<TextMeshProUGUI>()));

        var judgement = Make("Judgement", canvas);
        var views = Enumerable.Range(1, 3).Select(i =>
        {
            // All three score views sit at y -270 under Judgement.
            var view = Panel($"Score{i}", judgement.transform, -270);
            return view.Add<JudgmentView>(("m_canvasGroup", view.GetComponent<CanvasGroup>()), ("m_background", view.Add<Image>()), ("m_text", view.Add<Text>()));
        }).ToList();
        var judgementUI = judgement.Add<JudgementUI>(("m_judgmentView1", views[0]), ("m_judgmentView2", views[1]), ("m_judgmentView3", views[2]));

        var gameOver = Panel("GameOver", canvas);
        // The order matters: totals[0] is handed over as the player's element and totals[1] as the
        // AI's.
        var totals = new[] { "PlayerTotal", "AITotal" }.Select(name =>
        {
            var total = Panel(name, gameOver.transform);
            return total.Add<GameOverUIElement>(("m_canvasGroup", total.GetComponent<CanvasGroup>()), ("backgroundImage", total.Add<Image>()),
                ("m_scoreText", total.Add<TextMeshProUGUI>()));
        }).ToList();
        var gameOverUI = gameOver.Add<GameOverUI>(("m_canvasGroup", gameOver.GetComponent<CanvasGroup>()), ("m_playerGameOverElement", totals[0]),
            ("m_aiGameOverElement", totals[1]));

        // Everything on the canvas except TapToStart starts inactive.
        new[] { countDown, objective, indicator, judgement, gameOver }.ToList().ForEach(x => x.SetActive(false));
        return canvas.gameObject.Add<UIController>(("uiElements", icons), ("m_countDownUI", countDownUI), ("m_beforeGameStartUI", beforeGameStartUI),
            ("m_objectiveUI", objectiveUI), ("m_judgementUI", judgementUI), ("m_indicatorUI", indicatorUI), ("m_gameOverUI", gameOverUI));
    }
}
