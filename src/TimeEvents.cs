/*
 * Runs the mission countdown: Start picks a duration from the mission number and Update counts it
 * down, showing minutes and seconds. When time runs out, play freezes and the failure panel
 * appears once. A clock sprite shows during the final 180 seconds.
 */
using UnityEngine;
 
public class TimeEvents : MonoBehaviour {

	public dfLabel timeLabel;
	
	public static float timer =0;
	
	public bool flag = false;
	public dfPanel FailedPanel;
	public dfPanel HUDPanel;
	public dfTextureSprite clockSprite;
	
	private GunHanddle gunhandle;
	
	
	
	void Start () {
		
		 gunhandle = this.gameObject.GetComponent<GunHanddle>();
		
		if (MISSITIONMANAGER.missionnumber == 1){
			
			timer = 450f;
			
			}
		
		if (MISSITIONMANAGER.missionnumber == 2){
			
			timer = 500f;
			
		}
		
		
		if (MISSITIONMANAGER.missionnumber == 3){
			
			timer = 400f;
			
		}
		
		if (MISSITIONMANAGER.missionnumber == 4){
			
			timer = 30f;
		}
		
		if (MISSITIONMANAGER.missionnumber == 5){
			
			timer = 30f;
		}
		
		
		if (MISSITIONMANAGER.missionnumber == 6){
			
			timer = 40f;
			
		}
		
		if (MISSITIONMANAGER.missionnumber == 7){
			
			timer = 30f;
			
		}
		
		
		if (MISSITIONMANAGER.missionnumber == 8){
			
			timer = 55f;
			
		}
		
		if (MISSITIONMANAGER.missionnumber == 9){
			
			timer = 120f;
			
		}
			
	}
	    
	
	void Update () {
		
		
		if (timer > 0){
			
			timer -= Time.deltaTime;
			
			// Seconds are not zero-padded, so 125.7 remaining shows as "2 : 5".
			timeLabel.Text = ( ((int)(timer) / 60) +" : "+ ((int) ((timer) % 60)));
			
		}else if (timer < 0){
			
			
			// The flag limits the failure actions to one frame. Once it is set, the clock check
			// below also keeps the sprite hidden.
			if (flag != true){
			
			flag = true;
				
			Time.timeScale = 0;
			
			HUDPanel.IsVisible = false;
			FailedPanel.IsVisible = true;
			clockSprite.IsVisible = false;
				
			}
		}
		
			
		 // The clock is shown only when 180 seconds or less remain, and not once time is up.
		 if (timer > 180f || flag){
			
			clockSprite.IsVisible = false;
			
		}else{
			
			
			clockSprite.IsVisible = true;
		}
	
	}
}
