using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Accepts clicks only where the sprite pixel is not nearly transparent, so the button reacts to
/// its drawn shape.
/// </summary>
public class AlphaButtonClickMask : MonoBehaviour, ICanvasRaycastFilter
{
    protected Image _image;

    public void Start()
    {
        this._image = base.GetComponent<Image>();
        Texture2D texture2D = this._image.sprite.texture;
        bool flag = false;
        if (texture2D != null)
        {
            try
            {
                // Throws on a texture that isn't CPU-readable. The pixels are discarded; only
                // readability is checked.
                texture2D.GetPixels32();
            }
            catch (UnityException ex)
            {
                Debug.LogError(ex.Message);
                flag = true;
            }
        }
        else
        {
            flag = true;
        }
        if (flag)
        {
            Debug.LogError("This script need an Image with a readbale Texture2D to work.");
        }
    }

    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        Vector2 vector;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(this._image.rectTransform, sp, eventCamera, out vector);
        // Maps the local point to 0..1 when local coordinates run from -width to 0: x = -25 on
        // width 100 gives 0.75.
        Vector2 vector2 = new Vector2(1f + vector.x / this._image.rectTransform.rect.width, 1f + vector.y / this._image.rectTransform.rect.height);
        // Offsets by the sprite rect, so atlas-packed sprites sample their own region.
        Vector2 vector3 = new Vector2(this._image.sprite.rect.x + vector2.x * this._image.sprite.rect.width, this._image.sprite.rect.y + vector2.y * this._image.sprite.rect.height);
        vector3.x /= (float)this._image.sprite.texture.width;
        vector3.y /= (float)this._image.sprite.texture.height;
        return this._image.sprite.texture.GetPixelBilinear(vector3.x, vector3.y).a > 0.1f;
    }
}
