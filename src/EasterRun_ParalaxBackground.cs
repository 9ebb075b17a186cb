/*
 * Moves the background by a fraction of the camera's movement on each physics step for a parallax
 * effect. Whenever the camera gets a full texture width away, the background jumps back near it so
 * it seems to repeat endlessly.
 */
using UnityEngine;

public class EasterRun_ParalaxBackground : MonoBehaviour
{
    [SerializeField]
    private Vector2 parallaxEffectMultiplier;
    private Transform cameraTransform;
    private Vector3 lastCameraPosition;
    private float textureUnitSizeX;

    private void Awake()
    {
        // Requires an object named exactly "Camera".
        cameraTransform = GameObject.Find("Camera").transform;
        lastCameraPosition = cameraTransform.position;
        Sprite sprite = GetComponent<SpriteRenderer>().sprite;
        Texture2D texture = sprite.texture;
        // The texture width in world units. For example, 1024 pixels at 100 pixels per unit gives
        // 10.24.
        textureUnitSizeX = texture.width / sprite.pixelsPerUnit;
    }

    private void FixedUpdate()
    {
        Vector3 deltaMovement = cameraTransform.position - lastCameraPosition;

        // A multiplier of 1 carries the background along with the camera, while 0 leaves it fixed
        // in the world.
        transform.position += new Vector3(deltaMovement.x * parallaxEffectMultiplier.x,
            deltaMovement.y * parallaxEffectMultiplier.y,0);

        if (Mathf.Abs(cameraTransform.position.x - transform.position.x) >= textureUnitSizeX)
        {
            // For example, with a width of 10.24 and the camera 12 units ahead, the remainder is
            // 1.76 and the background is placed at the camera's x plus 1.76.
            float offsetPositionX = (cameraTransform.position.x - transform.position.x) % textureUnitSizeX;
            transform.position = new Vector3(cameraTransform.position.x + offsetPositionX, transform.position.y);
        }

        // Stored last, so the next step's delta counts only new camera movement.
        lastCameraPosition = cameraTransform.position;
    }
}
