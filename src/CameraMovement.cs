/*
 * Moves the camera from mouse input. A middle-button drag pans it level within a box, a
 * right-button drag turns it, and the scroll wheel moves it toward or away from the world origin.
 * Awake wires the button events to two flags that Update's handlers check each frame. It also
 * seeds yaw and pitch from the starting rotation, so the first turn doesn't jump. TriggerShake
 * adds a short jitter on top of whatever else moves the camera meanwhile.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem;

public class CameraMovement : MonoBehaviour
{
    /// <summary>
    /// Scales the raw mouse delta with no frame time applied, so pan distance follows how far the
    /// mouse moved, not the frame rate.
    /// </summary>
    [SerializeField] private float moveSpeed = 0.01f;
    /// <summary>
    /// Each vector holds (min, max) for the clamp on world x or z.
    /// </summary>
    [SerializeField] private Vector2 moveLimitX = new Vector2(-10f, 10f);
    [SerializeField] private Vector2 moveLimitZ = new Vector2(-10f, 10f);

    [SerializeField] private float zoomSpeed = 10f;
    [SerializeField] private float minDistanceToOrigin = 3f;
    [SerializeField] private float maxDistanceToOrigin = 20f;

    [SerializeField] private float rotationSpeed = 0.2f;
    [SerializeField] private float minPitch = -80f;
    [SerializeField] private float maxPitch = 80f;

    private PlayerInputActions inputActions;

    private bool isDragging;
    private bool isRotating;

    private float yaw;
    private float pitch;

    public float duration = 0.3f;
    public float magnitude = 0.05f;
    private Vector3 originalPosition;
    private bool isShaking;

    void Awake()
    {
        inputActions = new PlayerInputActions();

        inputActions.Camera.MiddleClick.started += _ => isDragging = true;
        inputActions.Camera.MiddleClick.canceled += _ => isDragging = false;

        inputActions.Camera.RightClick.started += _ => isRotating = true;
        inputActions.Camera.RightClick.canceled += _ => isRotating = false;

        Vector3 euler = transform.eulerAngles;
        yaw = euler.y;
        pitch = euler.x;
    }

    void Update()
    {
        HandleDrag();
        HandleRotation();
        HandleZoom();
    }

    private void HandleDrag()
    {
        if (!isDragging) return;

        Vector2 mouseDelta = inputActions.Camera.MouseDelta.ReadValue<Vector2>();

        // Both axes are flattened onto the ground plane, so a tilted camera still pans level.
        Vector3 camForward = Vector3.ProjectOnPlane(transform.forward, Vector3.up).normalized;
        Vector3 camRight = -Vector3.ProjectOnPlane(transform.right, Vector3.up).normalized;

        // Both axes are flipped so the scene follows the mouse: a 10-pixel move right shifts the
        // camera 10 × 0.01 = 0.1 units to its own left.
        Vector3 moveDirection = (camRight * mouseDelta.x + (-camForward) * mouseDelta.y) * moveSpeed;
        Vector3 newPosition = transform.position + moveDirection;

        newPosition.y = transform.position.y;


        newPosition.x = Mathf.Clamp(newPosition.x, moveLimitX.x, moveLimitX.y);
        newPosition.z = Mathf.Clamp(newPosition.z, moveLimitZ.x, moveLimitZ.y);

        transform.position = newPosition;
    }

    private void HandleRotation()
    {
        if (!isRotating) return;

        Vector2 mouseDelta = inputActions.Camera.MouseDelta.ReadValue<Vector2>();
        // Pitch is kept in its own field and clamped, -80 to 80 by default, so the camera can't
        // flip over the top; yaw has no limit.
        yaw += mouseDelta.x * rotationSpeed;
        pitch -= mouseDelta.y * rotationSpeed;
        pitch = Mathf.Clamp(pitch, minPitch, maxPitch);

        transform.rotation = Quaternion.Euler(pitch, yaw, 0f);
    }

    private void HandleZoom()
    {
        float scrollInput = inputActions.Camera.Scroll.ReadValue<Vector2>().y;
        // The dead zone skips frames with no wheel input.
        if (Mathf.Abs(scrollInput) < 0.01f) return;

        Vector3 directionToZero = (Vector3.zero - transform.position).normalized;
        float distanceToZero = Vector3.Distance(transform.position, Vector3.zero);

        // The current distance is checked first and the new distance after; a step that would
        // leave the 3 to 20 range is dropped whole. At distance 3.1, a scroll of 1 × zoomSpeed 10
        // × deltaTime 0.02 steps 0.2 inward to 2.9, so the camera stays at 3.1.
        if ((scrollInput > 0 && distanceToZero > minDistanceToOrigin) ||
            (scrollInput < 0 && distanceToZero < maxDistanceToOrigin))
        {
            float zoomAmount = scrollInput * zoomSpeed * Time.deltaTime;
            Vector3 zoomVector = directionToZero * zoomAmount;
            Vector3 newPosition = transform.position + zoomVector;

            float newDistance = Vector3.Distance(newPosition, Vector3.zero);

            if (newDistance >= minDistanceToOrigin && newDistance <= maxDistanceToOrigin)
            {
                transform.position = newPosition;
            }
        }
    }


    /// <summary>
    /// Only the Camera map is enabled; the actions were created in Awake, which runs before
    /// OnEnable.
    /// </summary>
    private void OnEnable()
    {
        inputActions.Camera.Enable();
    }

    private void OnDisable()
    {
        inputActions.Camera.MiddleClick.started -= _ => isDragging = true;
        inputActions.Camera.MiddleClick.canceled -= _ => isDragging = false;

        inputActions.Camera.RightClick.started -= _ => isRotating = true;
        inputActions.Camera.RightClick.canceled -= _ => isRotating = false;

        inputActions.Camera.Disable();
    }

    #region ScreenShake
    public void TriggerShake() => StartCoroutine(Shake());

    /// <summary>
    /// Jitters local x and y by up to ±magnitude each frame for duration seconds, then takes the
    /// jitter off, so a pan or zoom made meanwhile stays. A shake that comes while one runs is
    /// dropped, or it would take the jittered position for the start.
    /// </summary>
    private IEnumerator Shake()
    {
        if (isShaking) yield break;
        isShaking = true;
        originalPosition = transform.localPosition;
        float elapsed = 0f;

        while (elapsed < duration)
        {
            float x = Random.Range(-1f, 1f) * magnitude;
            float y = Random.Range(-1f, 1f) * magnitude;
            transform.localPosition = originalPosition + new Vector3(x, y, 0);

            elapsed += Time.deltaTime;
            yield return null;
            originalPosition = transform.localPosition - new Vector3(x, y, 0);
        }

        transform.localPosition = originalPosition;
        isShaking = false;
    }
    #endregion
}
