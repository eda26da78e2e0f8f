/*
 * Lets the player choose one of eight sensitivity levels by looking at one of eight cubes and
 * pressing E. The chosen cube is drawn fully opaque and the others faint, and the level is stored
 * in PlayerPrefs under "SensKey". Start looks up the cubes by name, dims them all, and reapplies
 * the saved level, or 3 if none is saved. If a "LevelKey" entry exists, Start also moves this
 * object to the "MainTele" object. Update turns an E press on a cube into a SetSensitivity call,
 * which needs the cube fields that Start fills in.
 */
using UnityEngine;

[System.Serializable]
public class TouchOptions : MonoBehaviour {
	/// <summary>
	/// The cube references are public, but Start overwrites them with GameObject.Find results, so
	/// any values assigned in the Inspector are replaced at startup.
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

	public int currentlevel = 0;

	/// <summary>
	/// Runs once before the first Update, so the cube fields are set before any E press can reach
	/// SetSensitivity.
	/// </summary>
	public virtual void  Start (){
		// GameObject.Find returns null when no active object has the exact name, and the
		// GetComponent calls below would then throw a NullReferenceException.
		sens1 = GameObject.Find("SensCube1");
		sens2 = GameObject.Find("SensCube2");
		sens3 = GameObject.Find("SensCube3");
		sens4 = GameObject.Find("SensCube4");
		sens5 = GameObject.Find("SensCube5");
		sens6 = GameObject.Find("SensCube6");
		sens7 = GameObject.Find("SensCube7");
		sens8 = GameObject.Find("SensCube8");
		
		// Every cube starts at alpha 0.2 so only the one raised to 1.0 later stands out. The
		// change is visible only if the cube's shader renders transparency.
		float alpha1 = 0.2f;
		// Color is a struct, so the copy is changed and then written back. Setting c1.a alone
		// would leave the material untouched. Renderer.material gives this renderer its own
		// material instance, so other objects sharing the asset stay unchanged.
		Color c1 = sens1.transform.GetComponent<Renderer>().material.color;
		c1.a = alpha1;
		sens1.transform.GetComponent<Renderer>().material.color = c1;

		float alpha2 = 0.2f;
		Color c2 = sens2.transform.GetComponent<Renderer>().material.color;
		c2.a = alpha2;
		sens2.transform.GetComponent<Renderer>().material.color = c2;
		
		float alpha3 = 0.2f;
		Color c3 = sens3.transform.GetComponent<Renderer>().material.color;
		c3.a = alpha3;
		sens3.transform.GetComponent<Renderer>().material.color = c3;
		
		float alpha4 = 0.2f;
		Color c4 = sens4.transform.GetComponent<Renderer>().material.color;
		c4.a = alpha4;
		sens4.transform.GetComponent<Renderer>().material.color = c4;
		
		float alpha5 = 0.2f;
		Color c5 = sens5.transform.GetComponent<Renderer>().material.color;
		c5.a = alpha5;
		sens5.transform.GetComponent<Renderer>().material.color = c5;
		
		float alpha6 = 0.2f;
		Color c6 = sens6.transform.GetComponent<Renderer>().material.color;
		c6.a = alpha6;
		sens6.transform.GetComponent<Renderer>().material.color = c6;
		
		float alpha7 = 0.2f;
		Color c7 = sens7.transform.GetComponent<Renderer>().material.color;
		c7.a = alpha7;
		sens7.transform.GetComponent<Renderer>().material.color = c7;
		
		float alpha8 = 0.2f;
		Color c8 = sens8.transform.GetComponent<Renderer>().material.color;
		c8.a = alpha8;
		sens8.transform.GetComponent<Renderer>().material.color = c8;
		
		// Restores the last saved level. On a first run there is no key and level 3 is used. A
		// stored value outside 1 to 8 matches no branch in SetSensitivity, so every cube stays at
		// 0.2.
		if(PlayerPrefs.HasKey("SensKey"))
			SetSensitivity (PlayerPrefs.GetInt("SensKey"));
		else
			SetSensitivity (3);

		// Checks only whether "LevelKey" exists, not its value. Any saved level moves this object
		// to the teleporter on startup.
		if(PlayerPrefs.HasKey("LevelKey"))
			BringPlayerToTele ();
	}

	/// <summary>
	/// Copies both position and rotation of "MainTele" onto the object carrying this component. If
	/// no object has that name, tele is null and the next line throws.
	/// </summary>
	public virtual void BringPlayerToTele(){
		GameObject tele = GameObject.Find("MainTele");
		gameObject.transform.position = tele.transform.position;
		gameObject.transform.rotation = tele.transform.rotation;
	}
	
	public virtual  void  Update (){
		// GetKeyDown is true only in the frame the key goes down, so holding E selects a cube
		// once, not every frame.
		if(Input.GetKeyDown(KeyCode.E)){
			// The ray is cast through the screen's centre, where the crosshair is.
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width/2,Screen.height/2,0));
			RaycastHit hit;
			// With no distance or layer mask given, the ray has unlimited length and uses the
			// default layers. If nothing is hit, the method simply returns.
			if(!Physics.Raycast(ray, out hit))
				return;
			// The match uses the name of the GameObject that owns the hit collider. A collider on
			// a differently named child, or any other object, falls through every branch and
			// changes nothing. For example, a hit on "SensCube5" calls SetSensitivity(5).
			string hitName = hit.collider.name;
			if(hitName == "SensCube1") {
				SetSensitivity(1);
			}
			else if(hitName == "SensCube2") {
				SetSensitivity(2);
			}
			else if(hitName == "SensCube3") {
				SetSensitivity(3);
			}
			else if(hitName == "SensCube4") {
				SetSensitivity(4);
			}
			else if(hitName == "SensCube5") {
				SetSensitivity(5);
			}
			else if(hitName == "SensCube6") {
				SetSensitivity(6);
			}
			else if(hitName == "SensCube7") {
				SetSensitivity(7);
			}
			else if(hitName == "SensCube8") {
				SetSensitivity(8);
			}
		}
	}

	/// <summary>
	/// Each branch sets the selected cube to alpha 1.0 and the other seven to 0.2, then saves the
	/// level. Setting all eight each time clears whichever cube was highlighted before. The
	/// branches are separate ifs, but at most one can match. Values other than 1 to 8 change
	/// neither the cubes nor the saved key.
	/// </summary>
	public virtual void SetSensitivity (int SensIn) {
		// Level 1 makes sens1 opaque. A call from Start reaches the materials through the
		// GameObject rather than its transform, with the same result.
		if (SensIn == 1)  {
			float alpha1 = 1.0f;
			Color c1 = sens1.GetComponent<Renderer>().material.color;
			c1.a = alpha1;
			sens1.GetComponent<Renderer>().material.color = c1;
			
			float alpha2 = 0.2f;
			Color c2 = sens2.GetComponent<Renderer>().material.color;
			c2.a = alpha2;
			sens2.GetComponent<Renderer>().material.color = c2;
			
			float alpha3 = 0.2f;
			Color c3 = sens3.GetComponent<Renderer>().material.color;
			c3.a = alpha3;
			sens3.GetComponent<Renderer>().material.color = c3;
			
			float alpha4 = 0.2f;
			Color c4 = sens4.GetComponent<Renderer>().material.color;
			c4.a = alpha4;
			sens4.GetComponent<Renderer>().material.color = c4;
			
			float alpha5 = 0.2f;
			Color c5 = sens5.GetComponent<Renderer>().material.color;
			c5.a = alpha5;
			sens5.GetComponent<Renderer>().material.color = c5;
			
			float alpha6 = 0.2f;
			Color c6 = sens6.GetComponent<Renderer>().material.color;
			c6.a = alpha6;
			sens6.GetComponent<Renderer>().material.color = c6;
			
			float alpha7 = 0.2f;
			Color c7 = sens7.GetComponent<Renderer>().material.color;
			c7.a = alpha7;
			sens7.GetComponent<Renderer>().material.color = c7;
			
			float alpha8 = 0.2f;
			Color c8 = sens8.GetComponent<Renderer>().material.color;
			c8.a = alpha8;
			sens8.GetComponent<Renderer>().material.color = c8;
			
			// PlayerPrefs.SetInt keeps the value in memory. Unity writes it to disk when the
			// application quits normally or when PlayerPrefs.Save is called.
			PlayerPrefs.SetInt("SensKey", 1);
		}
		
		// Level 2 makes sens2 opaque and returns sens1, along with the rest, to 0.2, so a change
		// from level 1 leaves a single highlight.
		if(SensIn == 2) {
			float alpha12 = 0.2f;
			Color c12 = sens1.GetComponent<Renderer>().material.color;
			c12.a = alpha12;
			sens1.GetComponent<Renderer>().material.color = c12;
			
			float alpha22 = 1f;
			Color c22 = sens2.GetComponent<Renderer>().material.color;
			c22.a = alpha22;
			sens2.GetComponent<Renderer>().material.color = c22;
			
			float alpha32 = 0.2f;
			Color c32 = sens3.GetComponent<Renderer>().material.color;
			c32.a = alpha32;
			sens3.GetComponent<Renderer>().material.color = c32;
			
			float alpha42 = 0.2f;
			Color c42 = sens4.GetComponent<Renderer>().material.color;
			c42.a = alpha42;
			sens4.GetComponent<Renderer>().material.color = c42;
			
			float alpha52 = 0.2f;
			Color c52 = sens5.GetComponent<Renderer>().material.color;
			c52.a = alpha52;
			sens5.GetComponent<Renderer>().material.color = c52;
			
			float alpha62 = 0.2f;
			Color c62 = sens6.GetComponent<Renderer>().material.color;
			c62.a = alpha62;
			sens6.GetComponent<Renderer>().material.color = c62;
			
			float alpha72 = 0.2f;
			Color c72 = sens7.GetComponent<Renderer>().material.color;
			c72.a = alpha72;
			sens7.GetComponent<Renderer>().material.color = c72;
			
			float alpha82 = 0.2f;
			Color c82 = sens8.GetComponent<Renderer>().material.color;
			c82.a = alpha82;
			sens8.GetComponent<Renderer>().material.color = c82;
			
			// The saved value always equals SensIn, so the next Start restores this same branch.
			PlayerPrefs.SetInt("SensKey", 2);
		}
		
		// Level 3 is also the branch Start runs when no "SensKey" has been saved yet.
		if(SensIn == 3) {
			float alpha13 = 0.2f;
			Color c13 = sens1.GetComponent<Renderer>().material.color;
			c13.a = alpha13;
			sens1.GetComponent<Renderer>().material.color = c13;
			
			float alpha23 = 0.2f;
			Color c23 = sens2.GetComponent<Renderer>().material.color;
			c23.a = alpha23;
			sens2.GetComponent<Renderer>().material.color = c23;
			
			// Only this cube gets alpha 1 in this branch. The colour's red, green and blue stay as
			// they were, since only the alpha component is replaced.
			float alpha33 = 1f;
			Color c33 = sens3.GetComponent<Renderer>().material.color;
			c33.a = alpha33;
			sens3.GetComponent<Renderer>().material.color = c33;
			
			float alpha43 = 0.2f;
			Color c43 = sens4.GetComponent<Renderer>().material.color;
			c43.a = alpha43;
			sens4.GetComponent<Renderer>().material.color = c43;
			
			float alpha53 = 0.2f;
			Color c53 = sens5.GetComponent<Renderer>().material.color;
			c53.a = alpha53;
			sens5.GetComponent<Renderer>().material.color = c53;
			
			float alpha63 = 0.2f;
			Color c63 = sens6.GetComponent<Renderer>().material.color;
			c63.a = alpha63;
			sens6.GetComponent<Renderer>().material.color = c63;
			
			float alpha73 = 0.2f;
			Color c73 = sens7.GetComponent<Renderer>().material.color;
			c73.a = alpha73;
			sens7.GetComponent<Renderer>().material.color = c73;
			
			float alpha83 = 0.2f;
			Color c83 = sens8.GetComponent<Renderer>().material.color;
			c83.a = alpha83;
			sens8.GetComponent<Renderer>().material.color = c83;
			
			PlayerPrefs.SetInt("SensKey", 3);
		}
		
		// Level 4 makes sens4 opaque and every other cube faint.
		if(SensIn == 4) {
			float alpha14 = 0.2f;
			Color c14 = sens1.GetComponent<Renderer>().material.color;
			c14.a = alpha14;
			sens1.GetComponent<Renderer>().material.color = c14;
			
			float alpha24 = 0.2f;
			Color c24 = sens2.GetComponent<Renderer>().material.color;
			c24.a = alpha24;
			sens2.GetComponent<Renderer>().material.color = c24;
			
			float alpha34 = 0.2f;
			Color c34 = sens3.GetComponent<Renderer>().material.color;
			c34.a = alpha34;
			sens3.GetComponent<Renderer>().material.color = c34;
			
			float alpha44 = 1.0f;
			Color c44 = sens4.GetComponent<Renderer>().material.color;
			c44.a = alpha44;
			sens4.GetComponent<Renderer>().material.color = c44;
			
			float alpha54 = 0.2f;
			Color c54 = sens5.GetComponent<Renderer>().material.color;
			c54.a = alpha54;
			sens5.GetComponent<Renderer>().material.color = c54;
			
			float alpha64 = 0.2f;
			Color c64 = sens6.GetComponent<Renderer>().material.color;
			c64.a = alpha64;
			sens6.GetComponent<Renderer>().material.color = c64;
			
			float alpha74 = 0.2f;
			Color c74 = sens7.GetComponent<Renderer>().material.color;
			c74.a = alpha74;
			sens7.GetComponent<Renderer>().material.color = c74;
			
			float alpha84 = 0.2f;
			Color c84 = sens8.GetComponent<Renderer>().material.color;
			c84.a = alpha84;
			sens8.GetComponent<Renderer>().material.color = c84;
			
			// Overwrites any earlier "SensKey" value. Only the latest choice survives.
			PlayerPrefs.SetInt("SensKey", 4);
		}
		
		// Level 5 follows the same pattern, with sens5 raised to 1.0.
		if(SensIn == 5) {
			float alpha15 = 0.2f;
			Color c15 = sens1.GetComponent<Renderer>().material.color;
			c15.a = alpha15;
			sens1.GetComponent<Renderer>().material.color = c15;
			
			float alpha25 = 0.2f;
			Color c25 = sens2.GetComponent<Renderer>().material.color;
			c25.a = alpha25;
			sens2.GetComponent<Renderer>().material.color = c25;
			
			float alpha35 = 0.2f;
			Color c35 = sens3.GetComponent<Renderer>().material.color;
			c35.a = alpha35;
			sens3.GetComponent<Renderer>().material.color = c35;
			
			float alpha45 = 0.2f;
			Color c45 = sens4.GetComponent<Renderer>().material.color;
			c45.a = alpha45;
			sens4.GetComponent<Renderer>().material.color = c45;
			
			float alpha55 = 1.0f;
			Color c55 = sens5.GetComponent<Renderer>().material.color;
			c55.a = alpha55;
			sens5.GetComponent<Renderer>().material.color = c55;
			
			float alpha65 = 0.2f;
			Color c65 = sens6.GetComponent<Renderer>().material.color;
			c65.a = alpha65;
			sens6.GetComponent<Renderer>().material.color = c65;
			
			float alpha75 = 0.2f;
			Color c75 = sens7.GetComponent<Renderer>().material.color;
			c75.a = alpha75;
			sens7.GetComponent<Renderer>().material.color = c75;
			
			float alpha85 = 0.2f;
			Color c85 = sens8.GetComponent<Renderer>().material.color;
			c85.a = alpha85;
			sens8.GetComponent<Renderer>().material.color = c85;
			
			PlayerPrefs.SetInt("SensKey", 5);
		}
		
		// Level 6 raises sens6 to 1.0 and sets the remaining seven cubes to 0.2.
		if(SensIn == 6) {
			float alpha16 = 0.2f;
			Color c16 = sens1.GetComponent<Renderer>().material.color;
			c16.a = alpha16;
			sens1.GetComponent<Renderer>().material.color = c16;
			
			float alpha26 = 0.2f;
			Color c26 = sens2.GetComponent<Renderer>().material.color;
			c26.a = alpha26;
			sens2.GetComponent<Renderer>().material.color = c26;
			
			float alpha36 = 0.2f;
			Color c36 = sens3.GetComponent<Renderer>().material.color;
			c36.a = alpha36;
			sens3.GetComponent<Renderer>().material.color = c36;
			
			float alpha46 = 0.2f;
			Color c46 = sens4.GetComponent<Renderer>().material.color;
			c46.a = alpha46;
			sens4.GetComponent<Renderer>().material.color = c46;
			
			float alpha56 = 0.2f;
			Color c56 = sens5.GetComponent<Renderer>().material.color;
			c56.a = alpha56;
			sens5.GetComponent<Renderer>().material.color = c56;
			
			// The opaque cube is the one whose number matches SensIn. A hit on "SensCube6" in
			// Update ends here.
			float alpha66 = 1.0f;
			Color c66 = sens6.GetComponent<Renderer>().material.color;
			c66.a = alpha66;
			sens6.GetComponent<Renderer>().material.color = c66;
			
			float alpha76 = 0.2f;
			Color c76 = sens7.GetComponent<Renderer>().material.color;
			c76.a = alpha76;
			sens7.GetComponent<Renderer>().material.color = c76;
			
			float alpha86 = 0.2f;
			Color c86 = sens8.GetComponent<Renderer>().material.color;
			c86.a = alpha86;
			sens8.GetComponent<Renderer>().material.color = c86;
			
			PlayerPrefs.SetInt("SensKey", 6);
		}
		
		// Level 7 makes sens7 opaque. The order in which the cubes are set does not matter, since
		// each cube gets its own material write.
		if(SensIn == 7) {
			float alpha17 = 0.2f;
			Color c17 = sens1.GetComponent<Renderer>().material.color;
			c17.a = alpha17;
			sens1.GetComponent<Renderer>().material.color = c17;
			
			float alpha27 = 0.2f;
			Color c27 = sens2.GetComponent<Renderer>().material.color;
			c27.a = alpha27;
			sens2.GetComponent<Renderer>().material.color = c27;
			
			float alpha37 = 0.2f;
			Color c37 = sens3.GetComponent<Renderer>().material.color;
			c37.a = alpha37;
			sens3.GetComponent<Renderer>().material.color = c37;
			
			float alpha47 = 0.2f;
			Color c47 = sens4.GetComponent<Renderer>().material.color;
			c47.a = alpha47;
			sens4.GetComponent<Renderer>().material.color = c47;
			
			float alpha57 = 0.2f;
			Color c57 = sens5.GetComponent<Renderer>().material.color;
			c57.a = alpha57;
			sens5.GetComponent<Renderer>().material.color = c57;
			
			float alpha67 = 0.2f;
			Color c67 = sens6.GetComponent<Renderer>().material.color;
			c67.a = alpha67;
			sens6.GetComponent<Renderer>().material.color = c67;
			
			float alpha77 = 1f;
			Color c77 = sens7.GetComponent<Renderer>().material.color;
			c77.a = alpha77;
			sens7.GetComponent<Renderer>().material.color = c77;
			
			float alpha87 = 0.2f;
			Color c87 = sens8.GetComponent<Renderer>().material.color;
			c87.a = alpha87;
			sens8.GetComponent<Renderer>().material.color = c87;
			
			PlayerPrefs.SetInt("SensKey", 7);
		}
		
		// Level 8 is the highest value Update can pass. It makes sens8 opaque and dims the other
		// seven.
		if(SensIn == 8) {
			float alpha18 = 0.2f;
			Color c18 = sens1.GetComponent<Renderer>().material.color;
			c18.a = alpha18;
			sens1.GetComponent<Renderer>().material.color = c18;
			
			float alpha28 = 0.2f;
			Color c28 = sens2.GetComponent<Renderer>().material.color;
			c28.a = alpha28;
			sens2.GetComponent<Renderer>().material.color = c28;
			
			float alpha38 = 0.2f;
			Color c38 = sens3.GetComponent<Renderer>().material.color;
			c38.a = alpha38;
			sens3.GetComponent<Renderer>().material.color = c38;
			
			float alpha48 = 0.2f;
			Color c48 = sens4.GetComponent<Renderer>().material.color;
			c48.a = alpha48;
			sens4.GetComponent<Renderer>().material.color = c48;
			
			float alpha58 = 0.2f;
			Color c58 = sens5.GetComponent<Renderer>().material.color;
			c58.a = alpha58;
			sens5.GetComponent<Renderer>().material.color = c58;
			
			float alpha68 = 0.2f;
			Color c68 = sens6.GetComponent<Renderer>().material.color;
			c68.a = alpha68;
			sens6.GetComponent<Renderer>().material.color = c68;
			
			float alpha78 = 0.2f;
			Color c78 = sens7.GetComponent<Renderer>().material.color;
			c78.a = alpha78;
			sens7.GetComponent<Renderer>().material.color = c78;
			
			float alpha88 = 1f;
			Color c88 = sens8.GetComponent<Renderer>().material.color;
			c88.a = alpha88;
			sens8.GetComponent<Renderer>().material.color = c88;
			
			// Saving happens after the colours are set, so an exception from a missing cube
			// earlier in the branch leaves the previous saved level in place.
			PlayerPrefs.SetInt("SensKey", 8);
		}
	}
}
