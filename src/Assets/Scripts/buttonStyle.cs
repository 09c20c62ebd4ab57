/*
 * Draws the main menu. With a saved game it offers Defense, New game and Continue, and without one
 * only Defense and New game, each handing off to saveLoad; a corner button toggles fullscreen.
 */
using UnityEngine;

public class buttonStyle : MonoBehaviour {

	public GUIStyle transparent;
	public GUIStyle menuButton;
	public Texture fullscreenButton;
	
	
	// Use this for initialization
	void Start () {
		// Time.timeScale is global and survives scene loads, so it is set back to 1 for the menu.
		Time.timeScale = 1;	
		Screen.showCursor = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
		if(PlayerPref.Instance.gameSaved)
		{
			if(GUI.Button (new Rect(Screen.width/2 + 150, Screen.height - (210), 300, 50), "Defense WIP", menuButton ) )
			{
				saveLoad.Instance.NewGame(2);
			}
			
			
			if(GUI.Button (new Rect(Screen.width/2 - 150, Screen.height - (210), 300, 50), "New game", menuButton ) )
			{
				saveLoad.Instance.NewGame(1);
			}
			
			
			if(GUI.Button (new Rect(Screen.width/2 - 150, Screen.height - (155), 300, 50), "Continue", menuButton ) )
			{
				saveLoad.Instance.Load();
			}
			
			
		}
		else if(!PlayerPref.Instance.gameSaved)
		{
			if(GUI.Button (new Rect(Screen.width/2 + 150, Screen.height - (210), 300, 50), "Defense WIP", menuButton ) )
			{
				saveLoad.Instance.NewGame(2);
			}
			
			
			// Without a save, New game moves down into the slot that Continue uses otherwise.
			if(GUI.Button (new Rect(Screen.width/2 - 150, Screen.height - (155), 300, 50), "New game", menuButton ) )
			{
				saveLoad.Instance.NewGame(1);
			}
			
			
		}
		
		
		
		
		// The invisible button and the texture drawn after it share one 64x64 rect in the
		// bottom-left corner; leaving fullscreen drops to a fixed 1024x768 window.
		if(GUI.Button (new Rect(0, Screen.height - (64), 64, 64), string.Empty, transparent))
		{
			if(Screen.fullScreen == false)
			{
				Screen.fullScreen = true;
				Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
			}
			else
			{
				Screen.fullScreen = false;
				Screen.SetResolution(1024, 768, false);
			}
		}
		GUI.DrawTexture ( new Rect( 0, Screen.height - (64), 64, 64 ), fullscreenButton, ScaleMode.StretchToFill );
	}
}
