/*
 * Turns and zooms the player's Cinemachine camera for each viewpoint. Each LookAt method starts a
 * DOTween rotation to one serialized Euler angle and raises one of the two zoom flags while
 * clearing the other. Update then eases the lens field of view toward 35 or 60 by one step per
 * frame until it arrives. The notebook view is the only one that zooms in.
 */
using Cinemachine;
using DG.Tweening;
using UnityEngine;

public class CameraController : MonoBehaviour
{
    private const float cameraZoomFOV = 35f;
    private const float cameraFOV = 60f;
    
    /// <summary>
    /// Field-of-view degrees per second: at the default 1, a full zoom from 60 to 35 takes 25
    /// seconds.
    /// </summary>
    [SerializeField]
    private float zoomSpeed = 1;
    /// <summary>
    /// Tween duration in seconds passed to DORotate, not an angular speed.
    /// </summary>
    [SerializeField]
    private float rotationSpeed = 0.33f;
    
    #region Cached Views
    [Header("Bar Views")]
    [SerializeField]
    private Vector3 barView;
    [SerializeField]
    private Vector3 comicView;
    [SerializeField]
    private Vector3 audienceView;
    [Header("Stage Views")]
    [SerializeField]
    private Vector3 stageView;
    [SerializeField]
    private Vector3 notebookView;
    [SerializeField]
    private Vector3 timeView;
    #endregion
    /// <summary>
    /// Awake overwrites any Inspector value here with the first virtual camera found on this object
    /// or its children.
    /// </summary>
    [Space]
    [SerializeField]
    private CinemachineVirtualCamera playerCamera;

    private bool PlayerIsOnStage;
    private bool ZoomingIn;
    private bool ZoomingOut;

    public void IsOnStage(bool onStage = false) => PlayerIsOnStage = onStage;

    #region Unity Methods
    private void Awake()
    {
        playerCamera = GetComponentInChildren<CinemachineVirtualCamera>();
    }
    private void Update()
    {
        // Zoom-in is checked first, but every LookAt method clears one flag when it sets the
        // other, so at most one zoom runs per frame.
        if (ZoomingIn)
        {
            ZoomIn();
            return;
        }

        if (ZoomingOut)
        {
            ZoomOut();
            return;
        }
    }
    #endregion

    #region Zoom
    private void ZoomIn()
    {
        // MoveTowards never overshoots, so the field of view lands exactly on 35 and the flag
        // clears on the following frame.
        if (playerCamera.m_Lens.FieldOfView <= cameraZoomFOV)
        {
            ZoomingIn = false;
            return;
        }

        playerCamera.m_Lens.FieldOfView = Mathf.MoveTowards(playerCamera.m_Lens.FieldOfView, cameraZoomFOV, zoomSpeed * Time.deltaTime);
    }

    private void ZoomOut()
    {
        if (playerCamera.m_Lens.FieldOfView >= cameraFOV)
        {
            ZoomingOut = false;
            return;
        }

        playerCamera.m_Lens.FieldOfView = Mathf.MoveTowards(playerCamera.m_Lens.FieldOfView, cameraFOV, zoomSpeed * Time.deltaTime);
    }
    #endregion

    #region Rotations
    public void LookAtNotebook()
    {
        playerCamera.transform.DORotate(notebookView, rotationSpeed);
        ZoomingIn = true;
        ZoomingOut = false;
    }

    public void LookAtAudience()
    {
        playerCamera.transform.DORotate(stageView, rotationSpeed);
        ZoomingOut = true;
        ZoomingIn = false;
    }

    public void LookAtCrowed()
    {
        playerCamera.transform.DORotate(audienceView, rotationSpeed);
        ZoomingOut = true;
        ZoomingIn = false;
    }

    public void LookAtComics()
    {
        playerCamera.transform.DORotate(comicView, rotationSpeed);
        ZoomingOut = true;
        ZoomingIn = false;
    }
    
    public void LookAtBartender()
    {
        playerCamera.transform.DORotate(barView, rotationSpeed);
        ZoomingOut = true;
        ZoomingIn = false;
    }
    #endregion
}
