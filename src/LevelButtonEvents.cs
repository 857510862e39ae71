/*
 * Handles level-select button clicks: each click plays a sound, shows an interstitial ad, stores
 * the chosen mission in MISSITIONMANAGER.missionnumber, restores normal time and shows a loading
 * label. Update then fills a progress bar with elapsed time and starts loading Scene1 once the bar
 * reaches 10.
 */
using UnityEngine;

public class LevelButtonEvents : MonoBehaviour {
	
		float timer = 0;
		bool pressed = false;
		bool loadRequested = false;
		
		public dfLabel loadingLabel;
		public dfProgressBar percentageBar;
		
		public void OnClick (dfControl control, dfMouseEventArgs mouseEvent){
			
			GameObject.Find("SoundManager").GetComponent<AudioSource>().Play();
			
			// Zeroes the shared countdown. TimeEvents.Start replaces it from missionnumber when it
			// runs.
			TimeEvents.timer = 0;
			pressed = true;
			
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			
			// The branches differ only in the mission number they store. A control matching no
			// name still sets pressed, so loading begins with missionnumber unchanged.
			if(control.name == "LevelButton1"){
				
				Time.timeScale = 1;
				MISSITIONMANAGER.missionnumber = 1;
				loadingLabel.IsVisible = true;
				
				
				
			}else if (control.name =="LevelButton2"){
				
				Time.timeScale = 1;
				
				Debug.Log("Button 2 has been clicked");
				loadingLabel.IsVisible = true;
				
				MISSITIONMANAGER.missionnumber = 2;
				
				
				
			}else if (control.name =="LevelButton3"){
				
			
				Time.timeScale = 1;
				
				Debug.Log("Button 3 has been clicked");
				
				loadingLabel.IsVisible = true;
				
				MISSITIONMANAGER.missionnumber = 3;
			
			}else if (control.name == "LevelButton4"){
				
				
				Time.timeScale = 1;
				Debug.Log("Button 4 has been clicked");
				
				loadingLabel.IsVisible = true;
				
				MISSITIONMANAGER.missionnumber = 4;
				
			}else if (control.name =="LevelButton5"){
				
				
				Time.timeScale = 1;
				
				loadingLabel.IsVisible = true;
				MISSITIONMANAGER.missionnumber = 5;
				
				
			}else if (control.name == "LevelButton6"){
				
				Time.timeScale = 1;
				
				loadingLabel.IsVisible = true;
				
				MISSITIONMANAGER.missionnumber = 6;
				
			}else if (control.name=="LevelButton7"){
				
				
				Time.timeScale = 1;
				
				loadingLabel.IsVisible = true;
				MISSITIONMANAGER.missionnumber = 7;
				
			}else if (control.name=="LevelButton8"){
				
				
				Time.timeScale = 1;
				
				loadingLabel.IsVisible = true;
				
				MISSITIONMANAGER.missionnumber = 8;
				
				
				
			}else if (control.name=="LevelButton9"){
				
				
				Time.timeScale = 1;
				
				
				loadingLabel.IsVisible = true;
				MISSITIONMANAGER.missionnumber = 9;
				
				
			}
			
		}
		
		
		
		void Update (){
			
			if(pressed){
					// Time.deltaTime is scaled, so resetting timeScale to 1 lets the bar track
					// real seconds. For example, at 60 fps it gains about 0.0167 per frame and
					// reaches 10 after about 600 frames.
					timer += Time.deltaTime;
				percentageBar.Value = timer;
				
				
				if(percentageBar.Value >= (10)){
					
					// Without this guard, LoadLevelAsync would be called again on every frame
					// while the bar stays at or above 10.
					if(loadRequested == false){
						
						loadRequested = true;
						Application.LoadLevelAsync("Scene1");
					}
				}
			}
		}
}
