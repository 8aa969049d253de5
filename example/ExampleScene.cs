// The engine's part for the example: builds the game's scene in code, as the engine's loader would
// (private [SerializeField] fields are set by name), and turns typed commands into key presses and
// clicks on the stand-in engine of stubs/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Cinemachine;
using Jokes;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the example's object tree in code and drives it one frame at a time. Load wires the
/// components together, writing private serialized fields by name through Set, and ends with a
/// single Engine.Step so that every component gets Awake and Start before the first command.
/// Command turns one typed line into an input for the coming frame (a key release, a button click
/// or a click on a notebook title) and then steps that frame, while wait runs many frames at once.
/// Status reads the public fields that Load kept to report the camera, player, score, lamps and
/// notebook rows.
/// </summary>
public class ExampleScene
{
    /// <summary>
    /// Command returns this text for any line it does not recognise, and no frame runs then.
    /// </summary>
    public const string Usage = "usage: A | D | W | LeftArrow | RightArrow | UpArrow | wait SECONDS | click | pick ROW setup|punchline|topic | debug";

    public GameController Game;
    public Animator Fade;
    public AudioManager Audio;
    public PlayerController Player;
    public CinemachineVirtualCamera Camera;
    public Notebook Notebook;
    public NotebookPresenter Presenter;
    public ComicManager Comics;
    public AudienceBehaviour Audience;
    public List<GroupBehaviour> Groups;
    public List<LightBehaviour> Lamps;
    public AudienceMoodLights MoodLights;
    public List<Light> Bulbs;

    /// <summary>
    /// Builds the scene and runs its first frame.
    /// </summary>
    public static ExampleScene Load(int seed = 1)
    {
        // Destroys the objects of any earlier Load and sets the clock back to zero, so a second
        // Load starts a fresh scene instead of adding to the old one.
        Engine.Reset();
        // With the same seed, UnityEngine.Random gives the same sequence of values, so the same
        // commands replay the same way.
        UnityEngine.Random.InitState(seed);
        var scene = new ExampleScene();

        scene.Game = Make<GameController>("GameController");
        scene.Game.gameObject.AddComponent<Room>();
        scene.Game.StagePosition = new Vector3(0, 1, 6);
        scene.Game.BarPosition = new Vector3(0, 1, -6);
        scene.Game.DoSetButton = Make<Button>("DoSetButton");
        // The button starts hidden, and Command refuses click while it is inactive.
        scene.Game.DoSetButton.gameObject.SetActive(false);

        scene.Fade = Make<ToBlackFade>("ToBlackFade").gameObject.AddComponent<Animator>();

        scene.Audio = Make<AudioManager>("AudioManager");
        // Each clip is named after its sound and lasts one second, so AudioSource.isPlaying stays
        // true for one second of game time after Play.
        scene.Audio.sounds = new[] { "good", "bad", "joke1", "joke2", "joke3", "pen", "notebook" }
            .Select(sound => new AudioManager.Sound { name = sound, clip = new AudioClip { name = sound, length = 1 } })
            .ToList();

        // Each pack is named after its setup by MakePack. The indices 0 to 3 are used by MakeComic
        // below, where pack 3 is shared by the safe and cheesy comics.
        var packs = new List<Pack>
        {
            MakePack(Part<Setup>("My landlord said", Genre.Dark, 1), Part<Punchline>("the rent is to die for", Genre.Dark, 2), Part<Topic>("Housing", Genre.Dark, 1)),
            MakePack(Part<Setup>("I tried yoga once", Genre.Slapstick, 2), Part<Punchline>("and the mat won", Genre.Physical, 3), Part<Topic>("Fitness", Genre.Satire, 3)),
            MakePack(Part<Setup>("A pun walks into a bar", Genre.Wordplay, 3), Part<Punchline>("and gets a round of groans", Genre.Absurd, 1), Part<Topic>("Puns", Genre.Wordplay, 2)),
            MakePack(Part<Setup>("My cat reads the news", Genre.Absurd, 2), Part<Punchline>("then cancels me", Genre.Sarcasm, 2), Part<Topic>("Pets", Genre.Niche, 1)),
        };

        scene.Player = Make<PlayerController>("Player");
        scene.Player.transform.position = scene.Game.BarPosition;
        var cameraController = scene.Player.gameObject.AddComponent<CameraController>();
        Set(cameraController, "barView", new Vector3(0, 120, 0));
        Set(cameraController, "comicView", new Vector3(0, 300, 0));
        Set(cameraController, "audienceView", new Vector3(0, 30, 0));
        Set(cameraController, "stageView", new Vector3(0, 180, 0));
        Set(cameraController, "notebookView", new Vector3(50, 180, 0));
        scene.Notebook = scene.Player.gameObject.AddComponent<Notebook>();
        scene.Notebook.JokePacks = packs;
        scene.Camera = Make<CinemachineVirtualCamera>("Camera", scene.Player.transform);
        scene.Camera.m_Lens.FieldOfView = 60;
        scene.Presenter = Make<NotebookPresenter>("NotebookPresenter", scene.Player.transform);
        scene.Presenter.listParent = new GameObject("Rows").transform;
        // Command's pick indexes the children of Rows, and Status counts them.
        scene.Presenter.listParent.SetParent(scene.Presenter.transform);
        // The prefab waits under an inactive object, so only its copies take part in the frames.
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        scene.Presenter.PresenterPrefab = Make<JokePackPresenter>("JokePackPresenter", prefabs.transform);
        scene.Presenter.PresenterPrefab.setupTitle = Title("SetupTitle", scene.Presenter.PresenterPrefab.transform);
        scene.Presenter.PresenterPrefab.punchlineTitle = Title("PunchlineTitle", scene.Presenter.PresenterPrefab.transform);
        scene.Presenter.PresenterPrefab.topicTitle = Title("TopicTitle", scene.Presenter.PresenterPrefab.transform);

        scene.Comics = Make<ComicManager>("ComicManager");
        // The stools stand in a row at x 4, 5 and 6. MakeComic copies each stool's position onto
        // its comic.
        scene.Comics.StagePosition = Place("ComicStage", new Vector3(0, 0, 6));
        scene.Comics.Stool1 = Place("Stool1", new Vector3(4, 0, -4));
        scene.Comics.Stool2 = Place("Stool2", new Vector3(5, 0, -4));
        scene.Comics.Stool3 = Place("Stool3", new Vector3(6, 0, -4));
        scene.Comics.OnStage = Quaternion.Euler(0, 180, 0);
        scene.Comics.OnStool = Quaternion.Euler(0, 270, 0);
        scene.Comics.safeComic = MakeComic("SafeComic", scene.Comics.Stool1, packs[2], packs[3]);
        scene.Comics.darkComic = MakeComic("DarkComic", scene.Comics.Stool2, packs[0]);
        scene.Comics.cheesyComic = MakeComic("CheesyComic", scene.Comics.Stool3, packs[1], packs[3]);

        scene.Audience = Make<AudienceBehaviour>("Audience");
        scene.Audience.FullScore = 10;
        scene.Audience.toughness = 4;
        scene.Audience.toughnessText = Make<TextMeshPro>("ToughnessText");
        scene.Audience.AttackText = Make<TextMeshPro>("AttackText");
        GroupBehaviour goths = MakeGroup("Goths", 3, scene.Audience.transform);
        goths.Dark = 2;
        goths.Sarcasm = 1;
        GroupBehaviour families = MakeGroup("Families", 2, scene.Audience.transform);
        families.Dark = -1;
        families.Slapstick = 2;
        families.Physical = 1;
        GroupBehaviour students = MakeGroup("Students", 2, scene.Audience.transform);
        students.Wordplay = 1;
        students.Absurd = 2;
        scene.Groups = new List<GroupBehaviour> { goths, families, students };
        // This object is created bare so that the five lamps below can hang under it.
        scene.Audience.Lamps = new GameObject("Lamps");
        // All five lamps share these three Material instances.
        var unlit = new Material { name = "Unlit" };
        var lit = new Material { name = "Lit" };
        var flicker = new Material { name = "Flicker" };
        // Enumerable.Range(1, 5) gives 1, 2, 3, 4, 5, so the lamps are Lamp1 to Lamp5.
        scene.Lamps = Enumerable.Range(1, 5).Select(number =>
        {
            LightBehaviour lamp = Make<LightBehaviour>("Lamp" + number, scene.Audience.Lamps.transform);
            lamp.gameObject.AddComponent<MeshRenderer>();
            lamp.UnlitMat = unlit;
            lamp.LitMat = lit;
            lamp.FlickerMat = flicker;
            return lamp;
        }).ToList();

        scene.MoodLights = Make<AudienceMoodLights>("MoodLights");
        scene.Bulbs = Enumerable.Range(1, 3).Select(number => Make<Light>("Bulb" + number, scene.MoodLights.transform)).ToList();
        // The private field receives the same list object that Bulbs holds, Bulb1 to Bulb3.
        Set(scene.MoodLights, "bulbLightSource", scene.Bulbs);

        // Everything above was added before this frame, so every component gets Awake, then Start,
        // then Update within this one step.
        Engine.Step();
        return scene;
    }

    /// <summary>
    /// Plays one command on the next frame; returns an answer when the command is not played.
    /// </summary>
    public string Command(string line)
    {
        // Empty entries are dropped, so "wait   2" still gives two words. click and debug are
        // compared against the whole line, though, so extra words turn them into the usage answer.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The name must match a KeyCode exactly, including case: "A" is accepted and "a" falls
        // through to usage.
        if (words.Length == 1 && Enum.GetNames(typeof(KeyCode)).Contains(words[0]))
        {
            // The key counts as released only during the frame that the Step at the end runs.
            Engine.ReleaseKey(Enum.Parse<KeyCode>(words[0]));
        }
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            // Run rounds seconds / 0.02 to a whole number of frames: wait 1 gives 50 frames, wait
            // 0.005 gives none, and a negative time gives none. No extra Step follows.
            Engine.Run(seconds);
            return null;
        }
        else if (line == "click")
        {
            if (!Game.DoSetButton.IsActive())
                return "the set button is not showing";
            Game.DoSetButton.Click();
        }
        else if (words.Length == 3 && words[0] == "pick" && int.TryParse(words[1], out int row) && row >= 1 && row <= Presenter.listParent.childCount
            && PartTitle(Presenter.listParent.Cast<Transform>().ElementAt(row - 1).GetComponent<JokePackPresenter>(), words[2]) is TextMeshPro title)
        {
            // Stands for a click on screen by handing an empty PointerEventData straight to the
            // clicker that Title put on every title of the prefab.
            title.GetComponent<JokePartClicker>().OnPointerClick(new PointerEventData());
        }
        else if (line == "debug")
        {
            // Only sets the flag. The frame that follows still runs.
            Audience.debug = true;
        }
        else
        {
            return Usage;
        }
        // Every accepted command except wait ends with exactly one frame.
        Engine.Step();
        return null;
    }

    public string Status()
    {
        // Invariant formatting keeps the decimal point whatever the current culture. The camera's
        // Euler angles are shown wrapped into 0 to 360.
        return FormattableString.Invariant(
            $"camera {Camera.transform.rotation.eulerAngles} fov {Camera.m_Lens.FieldOfView:0.0} | player {Player.transform.position} {(Player.OnStage ? "on stage" : "off stage")} | set button {(Game.DoSetButton.IsActive() ? "shows" : "hidden")} | score {Audience.myAudience.Score} lamps {string.Join(" ", Lamps.Select(lamp => lamp.myState))} | notebook rows {Presenter.listParent.childCount}");
    }

    static TextMeshPro PartTitle(JokePackPresenter row, string part)
    {
        return part switch
        {
            "setup" => row.setupTitle,
            "punchline" => row.punchlineTitle,
            "topic" => row.topicTitle,
            _ => null,
        };
    }

    /// <summary>
    /// The new object is active. A null parent leaves it at the root.
    /// </summary>
    static T Make<T>(string name, Transform parent = null) where T : Component
    {
        var gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent);
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// GetField with NonPublic searches only the runtime type and skips private fields of base
    /// classes. A name that is not found gives null, so SetValue then throws a
    /// NullReferenceException.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// A bare Transform with no other component, used only for its position.
    /// </summary>
    static Transform Place(string name, Vector3 position)
    {
        var place = new GameObject(name).transform;
        place.position = position;
        return place;
    }

    static TextMeshPro Title(string name, Transform parent)
    {
        TextMeshPro title = Make<TextMeshPro>(name, parent);
        title.gameObject.AddComponent<JokePartClicker>();
        title.gameObject.AddComponent<MeshCollider>();
        return title;
    }

    /// <summary>
    /// Created through CreateInstance rather than on a GameObject, so the part never enters the
    /// frame loop.
    /// </summary>
    static T Part<T>(string name, Genre genre, float attack) where T : JokeSegment
    {
        T part = ScriptableObject.CreateInstance<T>();
        part.name = name;
        part.Genre = genre;
        part.Attack = attack;
        return part;
    }

    static Pack MakePack(Setup setup, Punchline punchline, Topic topic)
    {
        Pack pack = ScriptableObject.CreateInstance<Pack>();
        pack.name = setup.name;
        pack.Setup = setup;
        pack.Punchline = punchline;
        pack.Topic = topic;
        return pack;
    }

    /// <summary>
    /// The position is copied once. Moving the stool later does not move the comic.
    /// </summary>
    static Comic MakeComic(string name, Transform stool, params Pack[] packs)
    {
        Comic comic = Make<Comic>(name);
        comic.transform.position = stool.position;
        comic.packs = packs.ToList();
        return comic;
    }

    /// <summary>
    /// The title object is made at the root rather than under the group. The persons are empty
    /// children: "Goths" with 3 persons gives GothsPerson1 to GothsPerson3.
    /// </summary>
    static GroupBehaviour MakeGroup(string name, int persons, Transform audience)
    {
        GroupBehaviour group = Make<GroupBehaviour>(name, audience);
        group.title = Make<TextMeshPro>(name + "Title");
        for (int person = 1; person <= persons; person++)
        {
            new GameObject(name + "Person" + person).transform.SetParent(group.transform);
        }
        return group;
    }
}
