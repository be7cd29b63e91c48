using UnityEngine;

/// <summary>
/// Menu with a logo and two hover buttons that fade in and swap to a focus texture under the mouse.
/// </summary>
public class MenuGui : MonoBehaviour
{
//texture elements
public GUITexture ProWeapons;
public GUITexture demoUnfocus;
public GUITexture demoFocus;
public GUITexture downloadUnfocus;
public GUITexture downloadFocus;

//fade speed of buttons
public float fadeSpeed = 1.5f;

//colors of buttons
private Color initialColor;

//starting fade
private bool fadeStarting = true;

//screen width scale
private float sWidth;

/// <summary>
/// Layout is sized for a 1280 px width. At 640 px, sWidth is 0.5, so each button is 83 px square.
/// </summary>
void Start()
{
	//calculate game object positions
	sWidth = Screen.width / 1280f;

	//resize textures to desired scaling
	ResizingTextures();

	//disable buttons focus
	demoFocus.enabled = false;
	downloadFocus.enabled = false;

	//stat init
	initialColor = demoUnfocus.color;
	// Buttons start fully transparent and fade in to half alpha.
	initialColor.a = 0;
	demoUnfocus.color = initialColor;
	downloadUnfocus.color = initialColor;
}

void Update()
{
	DemoClick();
	DownloadClick();
	if (fadeStarting)
	{
		StartFade();
	}
}

void FadeIn()
{
	// Lerp by a fixed factor only approaches 0.5. At 60 fps with fadeSpeed 1.5, each frame closes
	// 2.5% of the remaining gap.
	initialColor.a = Mathf.Lerp(initialColor.a, 0.5f, fadeSpeed * Time.deltaTime);
	demoUnfocus.color = initialColor;
	downloadUnfocus.color = initialColor;
}

void StartFade()
{
	FadeIn();
	// Snaps to 0.5 past 0.49, since the lerp alone would never end the fade.
	if (initialColor.a >= 0.49f)
	{
		initialColor.a = 0.5f;
		demoUnfocus.color = initialColor;
		downloadUnfocus.color = initialColor;
		fadeStarting = false;
	}
}

void ResizingTextures()
{
	// Each inset is offset by half its size so it centres on the texture's position, e.g. 525x86
	// starts at -262.5, -43.
	ProWeapons.pixelInset =
		new Rect(
			-sWidth * 262.5f, -sWidth * 43, sWidth * 525, sWidth * 86);
	demoUnfocus.pixelInset =
		new Rect(
			-sWidth * 83f, -sWidth * 83, sWidth * 166, sWidth * 166);
	demoFocus.pixelInset =
		new Rect(
			-sWidth * 83f, -sWidth * 83, sWidth * 166, sWidth * 166);
	downloadUnfocus.pixelInset =
		new Rect(
			-sWidth * 83f, -sWidth * 83, sWidth * 166, sWidth * 166);
	downloadFocus.pixelInset =
		new Rect(
			-sWidth * 83f, -sWidth * 83, sWidth * 166, sWidth * 166);
}

void DemoClick()
{
	//check textures active on screen
	if (demoUnfocus.HitTest(Input.mousePosition))
	{
		demoFocus.enabled = true;
		demoUnfocus.enabled = false;

		//check click on textures
		if (Input.GetMouseButtonDown(0))
		{
			//load scenes
			Application.LoadLevel("Demo");
		}
	}
	else
	{
		demoUnfocus.enabled = true;
		demoFocus.enabled = false;
	}
}

void DownloadClick()
{
	//check textures active on screen
	if (downloadUnfocus.HitTest(Input.mousePosition))
	{
		downloadFocus.enabled = true;
		downloadUnfocus.enabled = false;

		//check click on textures
		if (Input.GetMouseButtonDown(0))
		{
		}
	}
	else
	{
		downloadUnfocus.enabled = true;
		downloadFocus.enabled = false;
	}
}
}
