/*
 * Holds UI button handlers that toggle a sound flag in PlayerPrefs, switch scenes, show or hide
 * objects, and pass purchase requests by message to a named persistent object.
 */
using UnityEngine;

public class ButtonsFunctions : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void setSounds(){
	
		// Any stored value other than 1, including an unset key, turns sound on.
		if(PlayerPrefs.GetInt("soundsOn") == 1){
		
			PlayerPrefs.SetInt("soundsOn", 0);
		}else{
			PlayerPrefs.SetInt("soundsOn", 1);
		}
	}
	
	public void LoadScene(string sceneName){
		
		if(sceneName.Contains("this")){
			
			Application.LoadLevel(Application.loadedLevel);
			
		}else{
			
			Application.LoadLevel(sceneName);
		}
		
		
		
	}
	
	public void setObjectOff(GameObject obj){
	
		obj.SetActive(false);
	}
	
	
	public void setObjectOn(GameObject obj){
		
		obj.SetActive(true);
	}
	
	public void tryIAP(GameObject obj){
	
		
		GameObject.Find("IAPPersistentObject").SendMessage("TryToConsumeProduct", obj.name);
	}
	
	public void watchAdsAndContinue(){
		
		
	}
}
