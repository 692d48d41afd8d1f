/*
 * On start, applies the sound setting to the global listener volume, loads the highest unlocked
 * level from PlayerPrefs, shows each unlocked level button with its normal sprites, matches the
 * sound and music toggle sprites to the stored flags, and moves MainMenu to the origin.
 */
using UnityEngine;

public class MainMenuController1 : MonoBehaviour {
	GameObject musicAudio;

	void Start(){
		// Needs an object named Music Audio in the scene; Find returns null otherwise and reading
		// .gameObject throws.
		musicAudio = GameObject.Find("Music Audio").gameObject;

		//--check sound is enable or disable
		if (GlobalEngine.soundEnable == true)
			AudioListener.volume = 1f;
		else AudioListener.volume = 0f;

		//--check the level that unlock or not 
		GlobalEngine.maxLevel = PlayerPrefs.GetInt("MaxLevel",1);
		
		// Thresholds are cumulative: with maxLevel 3, Desert and ArabianCity get their normal
		// sprites while Snow and DarkOcean keep theirs; a missing key defaults to 1, which changes
		// none.
		if(GlobalEngine.maxLevel >= 2){
			GameObject.Find("Desert").GetComponent<UISprite>().spriteName="btn_desert_normal";
			GameObject.Find("Desert").GetComponent<UIButton>().normalSprite="btn_desert_normal";
			GameObject.Find("Desert").GetComponent<UIButton>().pressedSprite="btn_desert_pressed";
		}
		
		if(GlobalEngine.maxLevel >= 3){
			GameObject.Find("ArabianCity").GetComponent<UISprite>().spriteName="btn_arabian_normal";
			GameObject.Find("ArabianCity").GetComponent<UIButton>().normalSprite="btn_arabian_normal";
			GameObject.Find("ArabianCity").GetComponent<UIButton>().pressedSprite="btn_arabian_pressed";
		}
		
		if(GlobalEngine.maxLevel >= 4){
			GameObject.Find("Snow").GetComponent<UISprite>().spriteName="btn_snow_normal";
			GameObject.Find("Snow").GetComponent<UIButton>().normalSprite="btn_snow_normal";
			GameObject.Find("Snow").GetComponent<UIButton>().pressedSprite="btn_snow_pressed";
		}
		
		if(GlobalEngine.maxLevel >= 5){
			GameObject.Find("DarkOcean").GetComponent<UISprite>().spriteName="btn_darkocean_normal";
			GameObject.Find("DarkOcean").GetComponent<UIButton>().normalSprite="btn_darkocean_normal";
			GameObject.Find("DarkOcean").GetComponent<UIButton>().pressedSprite="btn_darkocean_pressed";
		}

		//Control sound off and on
		if (GlobalEngine.soundEnable){
			// Normal sprite shows the option on; when off, the pressed sprite becomes the normal
			// look so the button stays pressed-looking.
			GameObject.Find("MainMenuBG/Sound").GetComponent<UISprite>().spriteName="btn_sounds_normal";
			GameObject.Find("MainMenuBG/Sound").GetComponent<UIButton>().normalSprite ="btn_sounds_normal";
		}
		else{
			GameObject.Find("MainMenuBG/Sound").GetComponent<UISprite>().spriteName="btn_sounds_pressed";
			GameObject.Find("MainMenuBG/Sound").GetComponent<UIButton>().normalSprite ="btn_sounds_pressed";
		}		

		//Control music off and on
		if (GlobalEngine.musicEnable){
			// Music toggles only the sprite here; no music volume is changed in this method.
			GameObject.Find("MainMenuBG/Music").GetComponent<UISprite>().spriteName="btn_music_normal";
			GameObject.Find("MainMenuBG/Music").GetComponent<UIButton>().normalSprite ="btn_music_normal";
		}
		else{
			GameObject.Find("MainMenuBG/Music").GetComponent<UISprite>().spriteName="btn_music_pressed";
			GameObject.Find("MainMenuBG/Music").GetComponent<UIButton>().normalSprite ="btn_music_pressed";
		}

		// Places the menu at the world origin.
		GameObject.Find("MainMenu").transform.position = new Vector3(0f,0f,0f);
	}

	void Update(){

	}
}
