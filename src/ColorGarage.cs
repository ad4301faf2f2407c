/*
 * Tilts this object slightly toward the mouse and tints the ambient sky and a directional light
 * from the same cursor position. Each LateUpdate maps the right and upper halves of the screen to
 * 0..1, eases a rotation toward those values and blends two colour pairs from them.
 */
using UnityEngine;

public class ColorGarage : MonoBehaviour
{
	public Vector2 range = new Vector2(5f, 3f);

	public Color[] Day_Smena;

	public Color[] Color_Finished;

	public Light Directional;

	public float x;

	private Transform mTrans;

	private Quaternion mStart;

	private Vector2 mRot = Vector2.zero;

	private void Start()
	{
		mTrans = base.transform;
		mStart = mTrans.localRotation;
	}

	private void LateUpdate()
	{
		Vector3 mousePosition = Input.mousePosition;
		float halfWidth = Screen.width * 0.5f;
		float halfHeight = Screen.height * 0.5f;
		// A cursor left of centre clamps to 0. On a 1920-pixel-wide screen, pixel 960 gives 0 and
		// pixel 1920 gives 1.
		x = Mathf.Clamp((mousePosition.x - halfWidth) / halfWidth, 0f, 1f);
		float y = Mathf.Clamp((mousePosition.y - halfHeight) / halfHeight, 0f, 1f);
		mRot = Vector2.Lerp(mRot, new Vector2(x, y), Time.deltaTime * 5f);
		// At full ease the object turns range.x degrees around y and -range.y degrees around x.
		mTrans.localRotation = mStart * Quaternion.Euler(0f - mRot.y * range.y, mRot.x * range.x, 0f);
		// The colours use the raw x and y, not the eased mRot. Day_Smena needs two entries and
		// Color_Finished needs three, and slot 1 is a target set in the inspector that y blends
		// toward.
		Color_Finished[0] = Color.Lerp(Day_Smena[0], Day_Smena[1], x);
		Color_Finished[2] = Color.Lerp(Color_Finished[0], Color_Finished[1], y);
		RenderSettings.ambientSkyColor = Color_Finished[2];
		Directional.color = Color_Finished[2];
	}
}
