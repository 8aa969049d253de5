/*
 * Handles the player's view input and placement. Offstage, releasing left or right steps the
 * camera along three views ordered comics, audience, bar, and three flags track the current view.
 * Onstage, right looks at the notebook and up looks at the audience. GameController moves the
 * player and sets OnStage.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public bool OnStage { get; set; }
    
    private bool atComics { get; set; }
    private bool atAudience { get; set; }
    private bool atBar { get; set; }
    
    private CameraController _cameraController;
    private Notebook _notebook;

    private void Awake()
    {
        _cameraController = GetComponent<CameraController>();
        _notebook = GetComponent<Notebook>();
    }

    /// <summary>
    /// Waits one second, then fades in, faces the crowd and sets the starting view flag.
    /// </summary>
    private IEnumerator Start()
    {
        yield return new WaitForSeconds(1);
        ToBlackFade.Instance.ToTransparent();

        _cameraController.LookAtCrowed();
        atAudience = true;
    }

    private void Update()
    {
        if (OnStage)
        {
            OnStageUpdate();
            return;
        }

        // offstage view controls...
        if (Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.LeftArrow))
        {
            // Each branch returns, so one key release moves exactly one step. Without the return,
            // moving from the bar to the audience would fall through to the comics check.
            if(atBar)
            {
                _cameraController.LookAtCrowed();
                ResetFlags();
                atAudience = true;
                return;
            }

            if(atAudience)
            {
                _cameraController.LookAtComics();
                ResetFlags();
                atComics = true;
                return;
            }
        }
        else if (Input.GetKeyUp(KeyCode.D)|| Input.GetKeyUp(KeyCode.RightArrow))
        {
            // Pressing right at the bar or left at the comics matches no branch and leaves the
            // view unchanged.
            if(atAudience)
            {
                _cameraController.LookAtBartender();
                ResetFlags();
                atBar = true;
                return;
            }
            
            if(atComics)
            {
                _cameraController.LookAtCrowed();
                ResetFlags();
                atAudience = true;
                return;
            }
        }
    }

    void ResetFlags()
    {
        atAudience = false;
        atBar = false;
        atComics = false;
    }

    public void WatchAudience()
    {
        _cameraController.LookAtAudience();
    }

    public void SetPosition(Vector3 position)
    {
        // Rotation is reset to identity, and the view direction is set separately through
        // CameraController.
        gameObject.transform.SetPositionAndRotation(position, Quaternion.identity);
    }

    public CameraController GetCameraController()
    {
        return _cameraController;
    }

    private void OnStageUpdate()
    {
        if (Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.RightArrow))
        {
            // Looking at the notebook zooms in, and looking at the audience zooms back out.
            _cameraController.LookAtNotebook();
            return;
        }

        if (Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.UpArrow))
        {
            _cameraController.LookAtAudience();
        }
    }
}
