/*
 * Eases the camera toward the follow object on every physics step with a separate SmoothDamp per
 * axis, then clamps x and y between minCamPos and maxCamPos while keeping its own z.
 */
using UnityEngine;

public class Follow2 : MonoBehaviour
{
    public GameObject follow;
    public Vector2 minCamPos, maxCamPos;
    public float smoothTime;

    /// <summary>
    /// Carries SmoothDamp's per-axis velocity between steps, which gives the easing its continuity.
    /// </summary>
    private Vector2 velocity;
    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {
        float pos_x = Mathf.SmoothDamp(transform.position.x, follow.transform.position.x, ref velocity.x, smoothTime);
        float pos_y = Mathf.SmoothDamp(transform.position.y, follow.transform.position.y, ref velocity.y, smoothTime);

        transform.position = new Vector3(Mathf.Clamp(pos_x, minCamPos.x, maxCamPos.x), Mathf.Clamp(pos_y, minCamPos.y, maxCamPos.y), transform.position.z);
    }
}
