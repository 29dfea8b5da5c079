/*
 * Draws the whole legacy OnGUI interface in one of three modes chosen by interfaceType: the
 * in-game readout of score, pucks and lives taken from logic, the game-over screen with its
 * high-score table, and the main menu with name entry, high scores, options and credits. All
 * layout is written for a fixed 1368x768 canvas and scaled to the real screen through GUI.matrix.
 * High scores live in PlayerPrefs under keys 0HighScore to 4HighScore, with matching HighScoreName
 * keys, and are loaded in Update whenever retrieveScores is set. Scene changes and fades are
 * requested by SendMessage to this same GameObject.
 */
using UnityEngine;

public class Interface : MonoBehaviour 
{

	public GameLogic logic;
	public Texture scoreTex;
	public Texture pucksTex;
	public Texture livesTex;
	public GUISkin customSkin;
	private string scoreString;
	private string puckCount;
	private string livesCount;

	/// <summary>
	/// Holds the name field's text, and is also overwritten with a prompt when Play is pressed with
	/// an unusable name.
	/// </summary>
	private string playerNameStorage = string.Empty;
	private string menuTitle;
	private float resolutionRatioX;
	private float resolutionRatioY;
	private int curResX;
	private int curResY;
	/// <summary>
	/// textureInt is the option picked in the quality grid and currentTextureInt the one last
	/// applied; Update acts only when they differ, so both starting at 0 means nothing is applied
	/// until the player picks another option.
	/// </summary>
	private int textureInt = 0;
	private int currentTextureInt = 0;
	private int antialiasingLevel;
	/// <summary>
	/// Top-left of the resolution button column; the Y value is advanced per button while drawing
	/// and reset to 150 after each pass.
	/// </summary>
	private int resolutionMenuButtonPosX = 875;
	private int resolutionMenuButtonPosY = 150;
	/// <summary>
	/// Size of the layout canvas that all Rect values assume; OnGUI divides the real screen size by
	/// it to get the scale.
	/// </summary>
	private float nativeHeight = 768f;
	private float nativeWidth = 1368f;
	private bool showOptions = false;
	private bool showResolutionOptions = false;
	private bool showCredits = false;
	private bool showScores = false;
	private bool retrieveScores = false;
	public Texture menuImage;
	public Texture companyLogo;
	public Texture gameOverImage;
	/// <summary>
	/// Index in this array equals the quality level passed to SetQualityLevel.
	/// </summary>
	private string[] textureStrings = { "Low", "Medium", "High" };
	private Resolution[] resolutions;
	public GUIText creditsText;
	private Transform creditsTextTransform;
	/// <summary>
	/// Assigned straight to the GUIText transform, so it is read as a viewport position: centred
	/// horizontally, near the top.
	/// </summary>
	private Vector2 creditsTextPosition = new Vector2(0.5f, 0.9f);
	public InterfaceType interfaceType;

	/// <summary>
	/// Set per scene; Start uses it for cursor and fade setup, OnGUI uses it to pick which screen
	/// to draw.
	/// </summary>
	public enum InterfaceType { mainMenu, game, gameOver };

	// SCORE SAVING
	string[] highScoreName = new string[5];
	/// <summary>
	/// Parallel with highScoreName: slot i holds the values from the keys prefixed with i.
	/// </summary>
	int[] hiScores = new int[5];

	// Music volume
	static float musicVolume = 1f;

	/// <summary>
	/// Caches the screen size used for GUI scaling and sets retrieveScores so the first Update
	/// loads the score table.
	/// </summary>
	void Start()
	{
		// Find the current screen resoltuions at run time.
		curResY = Screen.height;
		curResX = Screen.width;
		retrieveScores = true;

		// Check which interface we are currently using and assign correct variables
		// i.e. if we are on the main menu then do not lock the cursor but if we are in 
		// game then do lock the cursor.
		if (interfaceType == InterfaceType.game)
		{
			// The game screen hides and locks the cursor; the menu and game-over screens free it
			// so the buttons can be clicked.
			Screen.showCursor = false;
			Screen.lockCursor = true;
		}
		else if (interfaceType == InterfaceType.mainMenu)
		{
			Screen.showCursor = true;
			Screen.lockCursor = false;
			gameObject.SendMessage("FadeIn");

			string creditText = "GO SHANE!\n\n\n" +
				"Created by the Bluefield Studio:\n\n" +
				"Alex Carter - Programming, Design and Production\n" +
				"Sam Porter - Programming and Design\n" +
				"Jordan Reed - 3D Art and Textures\n" +
				"Casey Lane - 3D Art and Animation\n\n\n" +
				"Contributors\n\n" +
				"Robin Hale - 3D Art\n" +
				"Morgan Price - Music\n\n\n" +
				" Created during the 2013 Unviersity of Portsmouth Game Jam\n" +
				"over the course of 5 days\n\n\n" +
				"Copyright The Bluefield Studio Ltd - 2013";

			creditsText.text = creditText;
			creditsTextTransform = creditsText.transform;
			
			// The credits text stays hidden until the Credits button turns it on.
			creditsText.enabled = false;

			// Gets all of the resolutions for the current device on first run. (Presumably the most compatible ones)
			resolutions = Screen.resolutions;
		}
		else if (interfaceType == InterfaceType.gameOver)
		{
			Screen.showCursor = true;
			Screen.lockCursor = false;
			gameObject.SendMessage("FadeIn");
		}
	}
	
	void Update()
	{
		// Runs once per request, then clears the flag; the Hi-scores button sets it again so the
		// table shows the latest saved values.
		if (retrieveScores)
		{
			
			for (int i = 0; i < 5; ++i)
			{
				if (PlayerPrefs.HasKey( (i + "HighScore") ) )
				{
					hiScores[i] = PlayerPrefs.GetInt(i + "HighScore");
					highScoreName[i] = PlayerPrefs.GetString((i + "HighScoreName"));
				}
				else
				{
					hiScores[i] = 0;
					highScoreName[i] = "No Score";

					// Missing slots are written back with defaults, so after one pass all five
					// keys exist; with empty prefs every row reads 0 and "No Score".
					PlayerPrefs.SetInt((i + "HighScore"), hiScores[i]);
					PlayerPrefs.SetString((i + "HighScoreName"), highScoreName[i]);
				}
			}

			retrieveScores = false;
		}

		// If not currently locked and we are in game, lock the cursor.
		// this is used because the cursor would become unlocked when transitioning
		// between different scenes and we want to always have it locked while playing
		// the game, since this is an endless runner.
		if (!Screen.lockCursor && interfaceType == InterfaceType.game)
		{
			// Checked every frame so the cursor gets locked again whenever it is released while
			// playing.
			Screen.lockCursor = true;
		}

		// Antialiasing is set again after each level change because the chosen level brings its
		// own antialiasing setting, which would otherwise replace the player's choice.
		if (textureInt != currentTextureInt) 
		{
			currentTextureInt = textureInt;
			switch (textureInt)
			{
			    case 0:
					QualitySettings.SetQualityLevel(0, true);
					QualitySettings.antiAliasing = antialiasingLevel;
					break;
				case 1:
					QualitySettings.SetQualityLevel(1, true);
					QualitySettings.antiAliasing = antialiasingLevel;
					break;
				case 2:
					QualitySettings.SetQualityLevel(2, true);
					QualitySettings.antiAliasing = antialiasingLevel;
					break;
			}			
		}
	}

	/// <summary>
	/// Scale example: a 1920x1080 screen gives ratios of about 1.4035 and 1.4063, so a 100-wide
	/// button at x 640 is drawn about 140 wide at about x 898.
	/// </summary>
	void OnGUI()
	{        
		// The int screen size divided by a float gives float division, so the ratio keeps its
		// fraction.
		resolutionRatioX = curResX / nativeWidth;
		resolutionRatioY = curResY / nativeHeight;     
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resolutionRatioX, resolutionRatioY, 1)); 
		GUI.skin = customSkin;
					
		if (interfaceType == InterfaceType.game)
		{		
			// Create strings to show variables
			scoreString = logic.score.ToString();
			// Strings are rebuilt on every GUI pass, so the readout follows the live values held
			// by logic.
			puckCount = logic.puckCount.ToString();
			livesCount = logic.lives.ToString();
			// Do all GUI elements	
			GUI.DrawTexture(new Rect(640, 10, 100, 50), scoreTex, ScaleMode.ScaleToFit, true);
			GUI.DrawTexture(new Rect(810, 10, 100, 50), livesTex, ScaleMode.ScaleToFit, true);
			GUI.DrawTexture(new Rect(470, 10, 100, 50), pucksTex, ScaleMode.ScaleToFit, true);
			// Value boxes sit under their icons in three columns: pucks at x 470, score at 640,
			// lives at 810.
			GUI.Box(new Rect(470, 50, 100, 50), puckCount);
			GUI.Box(new Rect(640, 50, 100, 50), scoreString);
			GUI.Box(new Rect(810, 50, 100, 50), livesCount);
		}
		
		if (interfaceType == InterfaceType.gameOver)
		{
			// The backdrop covers the whole canvas; the button sends GoToMainMenu to this object.
			GUI.DrawTexture(new Rect(0, 0, nativeWidth, nativeHeight), gameOverImage, ScaleMode.ScaleToFit, true);
			
			if (GUI.Button(new Rect(500, 670, 350, 50), "Return to Main Menu"))
			{
				gameObject.SendMessage("GoToMainMenu");
			}

			// Each row puts the name 30 units above its score, and rows are 80 apart, giving score
			// rows at y 250, 330, 410, 490 and 570.
			int ySpace = 250;

			for (int i = 0; i < 5; ++i)
			{
				GUI.Label(new Rect(150, ySpace, 100, 50), hiScores[i].ToString());
			    GUI.Label(new Rect(150, ySpace - 30, 700, 50), highScoreName[i]);
				ySpace += 80;
			}
		} 

		if (interfaceType == InterfaceType.mainMenu)
		{			
			// The main page shows only while no sub-screen flag is set.
			if (showOptions == false && showCredits == false && showScores == false)
			{
				GUI.DrawTexture(new Rect(0, 0, nativeWidth, nativeHeight), menuImage, ScaleMode.ScaleToFit, true);

				GUI.Label(new Rect(565, 500, 320, 50), "Enter Name Here");
				GUI.Label(new Rect(300, 425, 800, 200), "This game was created as part of the University of Portsmouth Game Jam 2013 over the course of 5 days.");
				// Input is capped at 25 characters.
				playerNameStorage = GUI.TextField(new Rect(475, 530, 420, 40), playerNameStorage, 25);

				if (GUI.Button(new Rect(530, 610, 320, 50), "Play"))
				{
					// A name is accepted when it is not empty, not the prompt text and not one of
					// the three clear-scores spellings; the saved name and music volume are the
					// values GameLogic reads when recording a high score and setting its music
					// source.
					if (playerNameStorage != string.Empty && playerNameStorage != "Please enter a name" && playerNameStorage != "Clear Scores" && playerNameStorage != "clear scores" && playerNameStorage != "Clear scores")
					{
						gameObject.SendMessage("GoToGame");
						PlayerPrefs.SetString("CurrentPlayerName", playerNameStorage);
						PlayerPrefs.SetFloat("Music Volume", musicVolume);
						PlayerPrefs.Save();
					}
					else if (playerNameStorage == ("Clear Scores") || playerNameStorage == ("clear scores") || playerNameStorage == ("Clear scores"))
					{
						// DeleteAll wipes every saved key, scores and music volume included; the
						// next Hi-scores visit writes the default rows again.
						PlayerPrefs.DeleteAll();
						playerNameStorage = string.Empty;
					}
					else
					{
						// The prompt replaces the field text, and since the prompt itself is
						// rejected, pressing Play again does nothing until a real name is typed.
						playerNameStorage = "Please enter a name";
					}
				}

				if (GUI.Button(new Rect(360, 670, 150, 50), "Hi-scores"))
				{
					showScores = true;
					// Also triggers a reload so scores saved since the last load appear.
					retrieveScores = true;
				} 

				if (GUI.Button(new Rect(530, 670, 150, 50), "Options"))
				{
					showOptions = true;
				}

				if (GUI.Button(new Rect(700, 670, 150, 50), "Credits"))
				{
					showCredits = true;
					// Credits text is a separate GUIText, so it is shown and moved into place here
					// and hidden again by Back.
					creditsText.enabled = true;
					creditsTextTransform.position = creditsTextPosition;
				}
			}
			else
			if (showCredits)
			{
				if (GUI.Button(new Rect(410, 700, 100, 50), "Back"))
				{
					showCredits = false;
					creditsText.enabled = false;
				}
			}
			else
			if (showScores)
			{

				if (GUI.Button(new Rect(410, 700, 100, 50), "Back"))
				{
					showScores = false;
				}

				// Same row spacing as the game-over table, shifted to x 620.
				int ySpace = 250;
				
				for (int i = 0; i < 5; ++i)					
				{
					GUI.Label(new Rect(620, ySpace, 100, 50), hiScores[i].ToString());
					GUI.Label(new Rect(620, ySpace - 30, 700, 50), highScoreName[i]);
					ySpace += 80;
				}
				
			}			
			else if (showOptions)
			{
				if (GUI.Button(new Rect(410, 700, 100, 50), "Back"))
				{
					showOptions = false;
					showResolutionOptions = false;
				}

				GUI.Label(new Rect(205, 100, 200, 40), "Quality");
				// The grid only records the choice; Update applies it on the next frame.
				textureInt = GUI.SelectionGrid(new Rect(200, 150, 150, 120), textureInt, textureStrings, 1); 
				GUI.Label(new Rect(370, 100, 300, 40), "Anti Aliasing");
				GUI.Label(new Rect(435, 150, 40, 40), antialiasingLevel.ToString() + "x");

				// Steps down 8 to 4 to 2 to 0; at 0, or any unlisted value, the level stays as it
				// is.
				if (GUI.Button(new Rect(390, 150, 30, 30), "<"))
				{
					switch (antialiasingLevel)
					{
					    case 2:
							antialiasingLevel = 0;
							break;
						case 4:
							antialiasingLevel = 2;
							break;
						case 8:
							antialiasingLevel = 4;
							break;
					}
					QualitySettings.antiAliasing = antialiasingLevel;
				}

				// Steps up 0 to 2 to 4 to 8; at 8 the level stays as it is.
				if (GUI.Button(new Rect(490, 150, 30, 30), ">"))
				{
					switch (antialiasingLevel)
					{
						case 0:
						    antialiasingLevel = 2;
							break;
						case 2:
							antialiasingLevel = 4;
							break;
						case 4:
							antialiasingLevel = 8;
							break;
					}
					QualitySettings.antiAliasing = antialiasingLevel;
				}		

				GUI.Label(new Rect(580, 100, 200, 40), "SFX Volume");
				// AudioListener.volume is global and takes effect at once; the label shows it as a
				// percentage, so 0.456 displays as 46.
				AudioListener.volume = GUI.HorizontalSlider(new Rect(615, 150, 100, 30), AudioListener.volume, 0, 1);
				int sfxVolumeToInt = Mathf.RoundToInt(AudioListener.volume * 100);
				GUI.Label(new Rect(650, 175, 100, 40), sfxVolumeToInt.ToString());

				GUI.Label(new Rect(580, 250, 200, 40), "Music Volume");
				// musicVolume is static, so it survives scene loads in one session, but it only
				// reaches PlayerPrefs when Play is pressed; GameLogic's music source ignores
				// listener volume and uses this value instead.
				musicVolume = GUI.HorizontalSlider(new Rect(615, 300, 100, 30), musicVolume, 0, 1);
				int musicVolumeToInt = Mathf.RoundToInt(musicVolume * 100);
				GUI.Label(new Rect(650, 325,100, 40), musicVolumeToInt.ToString());
			}
		}

		// Buttons are stacked 40 units apart, and the Y value is reset after the loop so the next
		// pass starts again at 150.
		if (showResolutionOptions) {
			foreach (Resolution res in resolutions) 
			{
				if (GUI.Button(new Rect(resolutionMenuButtonPosX, resolutionMenuButtonPosY, 170, 40), res.width + " x " + res.height)) 
				{
					// Keeps the current fullscreen mode; updating curResX and curResY keeps the
					// GUI scaling matched to the new size.
					Screen.SetResolution(res.width, res.height, Screen.fullScreen);
					curResX = res.width;
					curResY = res.height;
				}		
				resolutionMenuButtonPosY += 40;
			}
			resolutionMenuButtonPosY = 150;	
		}		
	}
}
