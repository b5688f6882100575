/*
 * Scales the sprite by one factor on both axes so it spans the wider dimension of the main
 * orthographic camera's view, then centres it on the world origin.
 */
using UnityEngine;

public class FullScreenBackGround : MonoBehaviour
{
    void Awake()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

        float worldScreenHeight = Camera.main.orthographicSize * 2f;
        Vector2 worldScreenSize = new(Camera.main.aspect * worldScreenHeight, worldScreenHeight);
        Vector2 originalSpriteSize = spriteRenderer.sprite.bounds.size;
        Vector2 scale = transform.localScale;

        // With orthographicSize 5 and aspect 16/9 the view is about 17.8 by 10, so a 10-unit-wide
        // sprite gets scaled by about 1.78.
        if (worldScreenSize.x >= worldScreenSize.y)
        { // horizontal screen view
            scale *= worldScreenSize.x / originalSpriteSize.x;
        } else
        { // vertical screen view
            scale *= worldScreenSize.y / originalSpriteSize.y;
        }
        transform.position = Vector2.zero;
        transform.localScale = scale;
    }
}
