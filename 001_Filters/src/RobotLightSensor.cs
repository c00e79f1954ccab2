/*
 * Renders the camera into a 16×16 temporary texture, reads the pixels back and splits them into
 * equal-width vertical strips, one per sensor element, averaging each strip. The first render,
 * with the light off, fills the ambient grayscale values. A second render with the light on fills
 * the active grayscale and the RGB values. Without a light, those come from the ambient pixels.
 * The light is left off at the end of Update.
 */
using UnityEngine;
using System.Linq;

[RequireComponent(typeof(Camera))]
public class RobotLightSensor : RobotDevice
{
    private Texture2D tex2D;


	public RobotLightSensorElement[] sensorElements;

	private static readonly Resolution cameraResolution = new Resolution { width = 16, height = 16 };

	void Awake()
	{
		if (light)
		{
			light.enabled = false;
		}

		camera.clearFlags = CameraClearFlags.SolidColor;
		camera.backgroundColor = Color.black;
		camera.enabled = false;
	}

	void Start()
	{
		// The read-back size follows the camera viewport, e.g. a rect width of 0.5 gives 8
		// columns.
		tex2D = new Texture2D(Mathf.CeilToInt(cameraResolution.width * camera.rect.width), Mathf.CeilToInt(cameraResolution.height * camera.rect.height));
	}

	void Reset()
	{
		sensorElements = gameObject.FindComponentsInDescendents<RobotLightSensorElement>().ToArray();
		if (camera)
		{
			camera.clearFlags = CameraClearFlags.SolidColor;
			camera.backgroundColor = Color.black;
			camera.enabled = false;
		}

		if (light)
		{
			light.enabled = false;
		}
	}

	void Update()
	{
		// The ambient pass must render without the sensor's own light.
		if (light) light.enabled = false;

		Resolution prevRes;
		RenderTexture buf = RenderTexture.GetTemporary((prevRes = cameraResolution).width, cameraResolution.height);
		try
		{
			camera.targetTexture = buf;
			camera.Render();
			RenderTexture.active = buf;
			// The block is taken flush against the far edge of the buffer, matching the size of
			// tex2D.
			tex2D.ReadPixels(new Rect(buf.width - tex2D.width, buf.height - tex2D.height, tex2D.width, tex2D.height), 0, 0, false);
			tex2D.Apply();
			RenderTexture.active = null;
		}
		finally
		{
			camera.targetTexture = null;
			RenderTexture.ReleaseTemporary(buf);
		}

		var colors = tex2D.GetPixels();
		int width = tex2D.width;
		// 16 columns shared by 3 elements gives 5 columns each, leaving one column unread.
		int scanWidth = width / sensorElements.Length;
		int height = tex2D.height;
		for (int i = 0; i < sensorElements.Length; i++)
		{
			float average = 0;
			for (int y = 0; y < height; y++)
			{
				// Pixels are row-major, so strip i starts at column i*scanWidth in every row.
				int yOfs = y * width + i * scanWidth;
				for (int x = 0; x < scanWidth; x++)
				{
					average += colors[yOfs + x].grayscale;
				}
			}
			sensorElements[i].ambientLightValue = average / (scanWidth * height);
		}

		if (light)
		{
			light.enabled = true;
			buf = RenderTexture.GetTemporary((prevRes = cameraResolution).width, cameraResolution.height);
			try
			{
				camera.targetTexture = buf;
				camera.Render();
				RenderTexture.active = buf;
				tex2D.ReadPixels(new Rect(buf.width - tex2D.width, buf.height - tex2D.height,
					tex2D.width, tex2D.height), 0, 0, false);
				tex2D.Apply();
				RenderTexture.active = null;
			}
			finally
			{
				camera.targetTexture = null;
				RenderTexture.ReleaseTemporary(buf);
			}
			// Without a light this pass reuses the ambient pixels, so the active and ambient
			// values match.
			colors = tex2D.GetPixels();
		}

		for (int i = 0; i < sensorElements.Length; i++)
		{
			float gs = 0, r = 0, g = 0, b = 0;
			for (int y = 0; y < height; y++)
			{
				int yOfs = y * width + i * scanWidth;
				for (int x = 0; x < scanWidth; x++)
				{
					gs += colors[yOfs + x].grayscale;
					r += colors[yOfs + x].r;
					g += colors[yOfs + x].g;
					b += colors[yOfs + x].b;
				}
			}
			sensorElements[i].activeLightValue = gs / (scanWidth * height);
			sensorElements[i].redValue = r / (scanWidth * height);
			sensorElements[i].greenValue = g / (scanWidth * height);
			sensorElements[i].blueValue = b / (scanWidth * height);
		}

		if (light) light.enabled = false;
	}
}
