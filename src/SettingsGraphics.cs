/*
 * Restores saved graphics choices when the object starts. For six settings it writes the inspector
 * value to PlayerPrefs when no key is stored yet, then reads every key back. On the first run the
 * fields therefore keep their inspector defaults, and on later runs they take the stored values.
 * The values are pushed into their sliders, and two take effect at once: the camera's far clipping
 * distance and the Unity quality level.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsGraphics : MonoBehaviour {

	public bool _GraphicsSetting;
	//Graphics;
	[Separator("Graphics")]
	public int Graphics;
	public Slider _GraphicsSlider;
	//Camera
	[Separator("Camera")]
	public int Camera;
	public Slider _CameraSlider;
	public Camera _Camera;
	/// <summary>
	/// Far clipping distances indexed by the Camera setting. For a stored Camera of 2 the camera's
	/// far plane becomes Distance[2], so the array needs an entry for every value the camera slider
	/// can give.
	/// </summary>
	public float[] Distance;
	//Tirrain
	[Separator("Tirrains")]
	public int Tirrain;
	public Slider _TirrainSlider;
	public bool IsScene;
	public TerrainSettings Ts;
	//Water
	[Separator("Water")]
	public int Water;
	public Slider _WaterSlider;
	public Material[] MatWater;
	public Shader[] ShaderWater;
	//Mud
	[Separator("Mud")]
	public int Mud;
	public Slider _MudSlider;
	//Grass
	[Separator("Grass")]
	public int Grass;
	public Slider _GrassSlider;
	//WindTree
	[Separator("WindTree")]
	public int Wind;
	public Slider _WindSlider;
	public Material[] MatWindTree;
	public Shader[] ShaderWindTree;
	//Weather
	[Separator("Weather")]
	public int Weather;
	public Slider _WeatherSlider;

	void Start(){
		if (IsScene)
		{
			Ts = FindObjectOfType<TerrainSettings>();
		}
		if (PlayerPrefs.HasKey("Graphics"))
		{
			PlayerPrefs.GetInt("Graphics");

		}
		else
		{
			PlayerPrefs.SetInt("Graphics", Graphics);
		}

		if (PlayerPrefs.HasKey("Camera"))
		{
			PlayerPrefs.GetInt("Camera");
		}
		else{
			PlayerPrefs.SetInt("Camera", Camera);
		}
		if (PlayerPrefs.HasKey("DetalTerrain"))
		{
			PlayerPrefs.GetInt("DetalTerrain");
		}
		else{
			PlayerPrefs.SetInt("DetalTerrain", Tirrain);
		}

		if (PlayerPrefs.HasKey("GrassTerrain"))
		{
			PlayerPrefs.GetInt("GrassTerrain");
		}
		else{
			PlayerPrefs.SetInt("GrassTerrain", Grass);
		}
		if (PlayerPrefs.HasKey("Water"))
		{
			PlayerPrefs.GetInt("Water");
		}
		else{
			PlayerPrefs.SetInt("Water", Water);
		}
		if (PlayerPrefs.HasKey("Mud"))
		{
			PlayerPrefs.GetInt("Mud");
		}
		else{
			PlayerPrefs.SetInt("Mud", Mud);
		}

		// Stored keys differ from field names: Tirrain is saved as DetalTerrain and Grass as
		// GrassTerrain.
		Graphics=PlayerPrefs.GetInt("Graphics");
		Camera=PlayerPrefs.GetInt("Camera");
		Tirrain=PlayerPrefs.GetInt("DetalTerrain");
		Grass=PlayerPrefs.GetInt("GrassTerrain");
		Water=PlayerPrefs.GetInt("Water");
		Mud=PlayerPrefs.GetInt("Mud");

		_GraphicsSlider.value = Graphics;
		_CameraSlider.value = Camera;
		_TirrainSlider.value = Tirrain;
		_GrassSlider.value = Grass;
		_WaterSlider.value = Water;
		_MudSlider.value = Mud;

		_Camera.far=Distance[Camera];
		// Graphics is used as an index into the project's list of quality levels.
		QualitySettings.SetQualityLevel (Graphics);
	}
}
