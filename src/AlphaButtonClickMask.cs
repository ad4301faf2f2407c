/*
 * Lets a UI Image take raycasts only where its sprite is opaque. Start caches the Image and probes
 * its texture with GetPixels32, logging an error when the texture is missing or unreadable.
 * IsRaycastLocationValid maps the screen point through the rect into texture UVs and accepts it
 * only where alpha exceeds 0.1.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlphaButtonClickMask : MonoBehaviour, ICanvasRaycastFilter
{
    protected Image _image;

    public void Start()
    {
        this._image = base.GetComponent<Image>();
        Texture2D texture = this._image.sprite.texture;
        bool unreadable = false;
        if (texture != null)
        {
            try
            {
                texture.GetPixels32();
            }
            catch (UnityException ex)
            {
                Debug.LogError(ex.Message);
                unreadable = true;
            }
        }
        else
        {
            unreadable = true;
        }
        if (unreadable)
        {
            Debug.LogError("This script need an Image with a readbale Texture2D to work.");
        }
    }

    public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        Vector2 localPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(this._image.rectTransform, screenPoint, eventCamera, out localPoint);
        // Example: a local x of -25 on a 100-wide rect gives 0.75; the next steps scale this into
        // the sprite's pixel area and then into 0-1 texture UVs.
        Vector2 rectPoint = new Vector2(1f + localPoint.x / this._image.rectTransform.rect.width, 1f + localPoint.y / this._image.rectTransform.rect.height);
        Vector2 uv = new Vector2(this._image.sprite.rect.x + rectPoint.x * this._image.sprite.rect.width, this._image.sprite.rect.y + rectPoint.y * this._image.sprite.rect.height);
        uv.x /= this._image.sprite.texture.width;
        uv.y /= this._image.sprite.texture.height;
        return this._image.sprite.texture.GetPixelBilinear(uv.x, uv.y).a > 0.1f;
    }
}
