/*
 * Singleton that caches the player, audio, comic and room components and moves the player between
 * the bar and the stage. The DoSet button starts the stage move and hides itself, and ComicManager
 * toggles it back on when a rotation ends. Both move coroutines change position and camera view
 * between a fade to black and a fade back.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;



public class GameController : Singleton<GameController>
{
    public Vector3 StagePosition;
    public Vector3 BarPosition;
    public Button DoSetButton;
    public PlayerController Player { get; private set; }
    public AudioManager AudioManager { get; private set; }
    public ComicManager ComicManager { get; private set; }
    public Room Room { get; private set; }

    protected override void Awake()
    {
        base.Awake();

        // Components
        Room = GetComponent<Room>();
        // These searches take the first active instance of each type found in the scene.
        Player = FindObjectOfType<PlayerController>();
        AudioManager = FindObjectOfType<AudioManager>();
        ComicManager = FindObjectOfType<ComicManager>();
    }

    void Start()
    {
        DoSetButton.onClick.AddListener(() =>
        {
            StartCoroutine(MovePlayerToStage());
            ToggleDoSetUI();
        });
    }

    public void ToggleDoSetUI()
    {
        // IsActive reflects the button's active and enabled state, so each call flips its
        // visibility.
        DoSetButton.gameObject.SetActive(!DoSetButton.IsActive());
    }

    /// <summary>
    /// Does the same as MovePlayerToBar, but instantly and without fading.
    /// </summary>
    public void GoToBarAndViewStage()
    {
        Player.GetCameraController().LookAtCrowed();
        Player.SetPosition(BarPosition);
        Player.OnStage = false;
    }

    public IEnumerator MovePlayerToStage()
    {
        ToBlackFade.Instance.ToBlack();
        yield return new WaitForSeconds(0.5f);

        // The notebook is filled before the player is placed on stage.
        Notebook.Instance.GenerateNotebook();

        Player.GetCameraController().LookAtAudience();
        Player.SetPosition(StagePosition);
        Player.OnStage = true;

        ToBlackFade.Instance.ToTransparent();
        yield return new WaitForSeconds(0.5f);
    }

    public IEnumerator MovePlayerToBar()
    {
        ToBlackFade.Instance.ToBlack();
        yield return new WaitForSeconds(0.5f);

        Player.GetCameraController().LookAtCrowed();
        Player.SetPosition(BarPosition);
        Player.OnStage = false;

        ToBlackFade.Instance.ToTransparent();
        yield return new WaitForSeconds(0.5f);
    }
}
