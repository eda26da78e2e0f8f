/*
 * Lets a player pick one of eight sensitivity levels by touching cubes in the scene, and keeps the
 * choice in PlayerPrefs under "SensKey". Start looks up the eight cubes by name and fades them
 * all. It then restores the saved level, or level 3 if none is saved, and moves this object to
 * "MainTele" when a "LevelKey" preference exists. Update raycasts on a single touch and passes the
 * touched cube's number to SetSensitivity. SetSensitivity fades seven cubes, shows the chosen one
 * fully opaque and saves the number. Start must run before Update or SetSensitivity, because both
 * read the sens fields it fills.
 */
using UnityEngine;
[System.Serializable]
public class TouchOptionsTouch : MonoBehaviour {
	/// <summary>
	/// Cube references for levels 1 to 8. Start overwrites them with GameObject.Find results, so
	/// anything assigned in the Inspector is replaced at startup.
	/// </summary>
	public GameObject sens1;
	public GameObject sens2;
	public GameObject sens3;
	public GameObject sens4;
	public GameObject sens5;
	public GameObject sens6;
	public GameObject sens7;
	public GameObject sens8;
	
	public GameObject mainroomtele;
	
	public int currentlevel;
	
	public virtual void Start (){
		// GameObject.Find only returns active objects and gives null when no name matches. Each of
		// SensCube1 to SensCube8 must therefore exist and be active, or the material access below
		// throws a NullReferenceException.
		sens1 =  GameObject.Find("SensCube1");
		sens2 =  GameObject.Find("SensCube2");
		sens3 =  GameObject.Find("SensCube3");
		sens4 =  GameObject.Find("SensCube4");
		sens5 =  GameObject.Find("SensCube5");
		sens6 =  GameObject.Find("SensCube6");
		sens7 =  GameObject.Find("SensCube7");
		sens8 =  GameObject.Find("SensCube8");
		
		// 0.2 is the faded alpha used for every cube that is not selected. SetSensitivity uses the
		// same value.
		float alpha = 0.2f;
		Color TempColor;
		
		// Color is a struct, so the color is copied into a local, its alpha is changed, and the
		// copy is written back. Assigning material.color.a directly would not compile.
		TempColor = sens1.transform.GetComponent<Renderer>().material.color;
		TempColor.a = alpha;
		sens1.transform.GetComponent<Renderer>().material.color = TempColor;
		
		// The same read, change and write-back step is repeated for each remaining cube. Only the
		// alpha changes; the red, green and blue channels are kept.
		alpha = 0.2f;
		TempColor = sens2.transform.GetComponent<Renderer>().material.color;
		TempColor.a = alpha;
		sens2.transform.GetComponent<Renderer>().material.color = TempColor;
		
		alpha = 0.2f;
		TempColor = sens3.transform.GetComponent<Renderer>().material.color;
		TempColor.a = alpha;
		sens3.transform.GetComponent<Renderer>().material.color = TempColor;
		
		alpha = 0.2f;
		TempColor = sens4.transform.GetComponent<Renderer>().material.color;
		TempColor.a = alpha;
		sens4.transform.GetComponent<Renderer>().material.color = TempColor;
		
		alpha = 0.2f;
		TempColor = sens5.transform.GetComponent<Renderer>().material.color;
		TempColor.a = alpha;
		sens5.transform.GetComponent<Renderer>().material.color = TempColor;
		
		alpha = 0.2f;
		TempColor = sens6.transform.GetComponent<Renderer>().material.color;
		TempColor.a = alpha;
		sens6.transform.GetComponent<Renderer>().material.color = TempColor;
		
		alpha = 0.2f;
		TempColor = sens7.transform.GetComponent<Renderer>().material.color;
		TempColor.a = alpha;
		sens7.transform.GetComponent<Renderer>().material.color = TempColor;
		
		alpha = 0.2f;
		TempColor = sens8.transform.GetComponent<Renderer>().material.color;
		TempColor.a = alpha;
		// After this line all eight cubes are at alpha 0.2.
		sens8.transform.GetComponent<Renderer>().material.color = TempColor;
			
		// Restores the last saved level, or 3 on first launch. SetSensitivity sets the alpha of
		// all eight cubes itself, so the fading above only shows if the stored number is outside 1
		// to 8. For example, a stored 0 matches no branch, and all cubes stay at 0.2.
		if( PlayerPrefs.HasKey("SensKey") )
            SetSensitivity( PlayerPrefs.GetInt("SensKey") );
        else
           SetSensitivity( 3 );
		
		// Only the presence of "LevelKey" is checked; its stored value is not read here.
		if( PlayerPrefs.HasKey("LevelKey") )
            BringPlayerToTele();
			
	}	
	
	/// <summary>
	/// Copies the world position and rotation of the object named "MainTele" onto this object. The
	/// teleport is instant, with no interpolation. "MainTele" must be active in the scene, or the
	/// lookup returns null and the next line throws.
	/// </summary>
	public virtual void BringPlayerToTele (){
		GameObject maintele = GameObject.Find("MainTele");
		transform.position = maintele.transform.position;
  		transform.rotation = maintele.transform.rotation;
	}
	
	/// <summary>
	/// Runs every frame but only acts while exactly one finger touches the screen. Two or more
	/// simultaneous touches are ignored.
	/// </summary>
	public virtual void Update (){
		if (Input.touchCount == 1) {	
			// Builds a ray from the main camera through Input.mousePosition. Camera.main needs a
			// camera tagged MainCamera in the scene.
			Ray ray= Camera.main.ScreenPointToRay( Input.mousePosition);
			RaycastHit hit=new RaycastHit();
			// When the ray hits no collider, the frame ends with no change.
			if(!Physics.Raycast(ray,out hit))
				return;
			// Matching uses the name of the hit collider's GameObject. The collider must therefore
			// sit on the object named SensCube1 to SensCube8 itself; a collider on a differently
			// named child does not match. Hits on any other object fall through every branch with
			// no effect.
			string hitObj = hit.collider.name;
			// While the finger stays on a cube, this chain matches again each frame.
			// SetSensitivity is then re-run and "SensKey" is re-written every frame with the same
			// number.
			if(hitObj == "SensCube1")
				SetSensitivity(1);
			else if(hitObj == "SensCube2")
				SetSensitivity(2);
			else if(hitObj == "SensCube3")
				SetSensitivity(3);
			else if(hitObj == "SensCube4")
				SetSensitivity(4);
			else if(hitObj == "SensCube5")
				SetSensitivity(5);
			else if(hitObj == "SensCube6")
				SetSensitivity(6);
			else if(hitObj == "SensCube7")
				SetSensitivity(7);
			else if(hitObj == "SensCube8")
				SetSensitivity(8);
		}
	}
	
	
	
	/// <summary>
	/// Each branch handles one level from 1 to 8 and sets all eight cubes' alpha. The chosen cube
	/// gets 1 and the rest get 0.2. For example, SensIn = 4 fades cubes 1–3 and 5–8, makes cube 4
	/// opaque and stores 4. Any other value matches no branch, so neither the visuals nor the saved
	/// value change.
	/// </summary>
	public virtual void SetSensitivity ( int SensIn  ){
		// Level 1: only sens1 is opaque.
		if(SensIn == 1){
			float alpha = 1;
			Color TempColor; 
			TempColor = sens1.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens1.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens2.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens2.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens3.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens3.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens4.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens4.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens5.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens5.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens6.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens6.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens7.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens7.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens8.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens8.GetComponent<Renderer>().material.color = TempColor;
			
			// Saves the selection so the next Start can restore it through the "SensKey" check.
			PlayerPrefs.SetInt("SensKey", 1);
	
		}
		
		
		// Level 2: same pattern, with sens2 opaque.
		if(SensIn == 2){
			float alpha = 0.2f;
			Color TempColor; 
			TempColor = sens1.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens1.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 1;
			TempColor = sens2.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens2.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens3.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens3.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens4.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens4.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens5.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens5.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens6.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens6.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens7.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens7.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens8.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens8.GetComponent<Renderer>().material.color = TempColor;
			
			PlayerPrefs.SetInt("SensKey", 2);
	
		}
		
		// Level 3 is also the default that Start applies when no "SensKey" is stored.
		if(SensIn == 3){
			float alpha = 0.2f;
			Color TempColor; 
			TempColor = sens1.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens1.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens2.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens2.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 1;
			TempColor = sens3.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens3.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens4.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens4.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens5.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens5.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens6.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens6.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens7.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens7.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens8.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens8.GetComponent<Renderer>().material.color = TempColor;
			
			// Each branch ends by writing its own number, so the saved value always matches the
			// opaque cube.
			PlayerPrefs.SetInt("SensKey", 3);
	
		}
		
		// Level 4: sens4 opaque, all others faded.
		if(SensIn == 4){
			float alpha = 0.2f;
			Color TempColor; 
			TempColor = sens1.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens1.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens2.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens2.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens3.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens3.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 1;
			TempColor = sens4.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens4.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens5.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens5.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens6.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens6.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens7.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens7.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens8.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens8.GetComponent<Renderer>().material.color = TempColor;
			
			PlayerPrefs.SetInt("SensKey", 4);
	
		}
		
		// Level 5: sens5 opaque.
		if(SensIn == 5){
			float alpha = 0.2f;
			Color TempColor; 
			TempColor = sens1.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens1.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens2.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens2.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens3.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens3.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens4.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens4.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 1;
			TempColor = sens5.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens5.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens6.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens6.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens7.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens7.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens8.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens8.GetComponent<Renderer>().material.color = TempColor;
			
			PlayerPrefs.SetInt("SensKey", 5);	
		}
		
		// Level 6: sens6 opaque.
		if(SensIn == 6){
			float alpha = 0.2f;
			Color TempColor; 
			TempColor = sens1.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens1.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens2.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens2.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens3.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens3.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens4.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens4.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens5.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens5.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 1;
			TempColor = sens6.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens6.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens7.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens7.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens8.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens8.GetComponent<Renderer>().material.color = TempColor;
			
			PlayerPrefs.SetInt("SensKey", 6);
	
		}
		
		// Level 7: sens7 opaque.
		if(SensIn == 7){
			float alpha = 0.2f;
			Color TempColor; 
			TempColor = sens1.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens1.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens2.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens2.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens3.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens3.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens4.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens4.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens5.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens5.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens6.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens6.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 1;
			TempColor = sens7.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens7.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens8.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens8.GetComponent<Renderer>().material.color = TempColor;
			
			PlayerPrefs.SetInt("SensKey", 7);
	
		}
		
		// Level 8, the highest level, matching SensCube8: sens8 opaque.
		if(SensIn == 8){
			float alpha = 0.2f;
			Color TempColor; 
			TempColor = sens1.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens1.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens2.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens2.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens3.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens3.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens4.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens4.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens5.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens5.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens6.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens6.GetComponent<Renderer>().material.color = TempColor;
			
			alpha = 0.2f;
			TempColor = sens7.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens7.GetComponent<Renderer>().material.color = TempColor;
			
			// Full alpha marks sens8 as the chosen cube.
			alpha = 1;
			TempColor = sens8.GetComponent<Renderer>().material.color;
			TempColor.a = alpha;
			sens8.GetComponent<Renderer>().material.color = TempColor;
			
			// Stores 8, the upper end of the 1–8 range that Update can produce.
			PlayerPrefs.SetInt("SensKey", 8);
	
		}
	}
	
	public virtual void Main (){
	}
}
