/*
 * Lets a touch double-tap on hint-sign objects within 4.5 units teleport the Player, fade a cover
 * object out, or store LevelKey in PlayerPrefs. Update raycasts through Input.mousePosition and
 * passes each named hit to a HintAction method. ButtonCount steps from 0 to 1 on the first tap,
 * then to 2 when the finger lifts while the ray still hits the sign. A further tap while
 * ButtonCooler is above 0 runs the action. ButtonCooler, counted down in Update, resets
 * ButtonCount and later clears the static SignView.
 */
using UnityEngine;


[System.Serializable]
public class TouchObjectsTouchJava : MonoBehaviour
{
	
	public float ButtonCooler = .5f;
	public int ButtonCount = 0;
	
	static public bool SignView;
	
	public float SignCoverAlpha = 0;
	public int SignCoverTimer = 0;
	
	public GameObject target;
	public GameObject fader;
	
	public bool SignOneTriggered = false;
	public bool SignTwoTriggered = false;
	public bool SignThreeTriggered = false;
	public bool SignFourTriggered = false;
	
	
	public void Start()
	{
		
		
	}
	
			public void Update()
		{
			
			
			// Once armed, the ray is also cast with no finger down, which is how the release is
			// detected.
			if(Input.touchCount == 1 || ButtonCount == 1)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit = new RaycastHit();
				
				Physics.Raycast(ray, out hit);
				
				if(hit.collider != null && hit.distance <= 4.5f)
				{
				string innerHit = hit.collider.name;
				
				if(innerHit == "hintcover1")
				{
					HintActionOne( hit.collider.name );
				}
				else if(innerHit == "hintcover2")
				{
					HintActionTwo();
				}
				else if(innerHit == "hintcover3")
				{
					HintActionThree( hit.collider.name );
				}
				else if(innerHit == "hintcover4")
				{
					HintActionFour();
				}
				}
				
				
			}
			

			
			// The cooler starts at 0.5 s when armed. At 0, ButtonCount returns to 0 on each frame,
			// and at −0.5, one second after arming, SignView goes false.
			if (ButtonCooler > 0) ButtonCooler -= 1 * Time.deltaTime;
			else 
			{
				ButtonCooler -= 1 * Time.deltaTime;
				if (ButtonCooler <= -.5f) SignView = false;
				
				ButtonCount = 0;
			}
			
			// The fade steps per frame, not per second: FadeToDestroy's alpha of 1 drops by 0.025
			// per frame and reaches 0 after its 40 frames. A null fader skips the fade.
			if (SignCoverAlpha > 0 && fader != null && SignCoverTimer > 0)
			{
				Debug.Log("Change sign" + " " + SignCoverTimer);
			
				SignCoverAlpha -= 0.025f;
				float newAlpha = SignCoverAlpha;
				
				
				Color newColor = fader.transform.GetComponent<Renderer>().material.color;
	        	newColor.a = newAlpha;
				fader.transform.GetComponent<Renderer>().material.color = newColor;
				
				SignCoverTimer--;
			}
		 }
		 
		public void FadeToDestroy()
		{	
			SignCoverAlpha = 1;
			SignCoverTimer = 40;
		}
	
	public void HintActionFour()
	{
		//THIS IS THE INNER ACTION
			if (ButtonCount == 2 && ButtonCooler > 0) 
		    {
		    
		    	SignView = true;
			
				target = GameObject.Find("Player");
				target.transform.position = target.transform.position + new Vector3(0, 0, 68.9f);
				
				fader = GameObject.Find("hintcover5");
				FadeToDestroy();
				
				// PlayerPrefs keeps LevelKey = 1 across runs.
				PlayerPrefs.SetInt("LevelKey", 1);
			}
		    // This runs after the ==2 test, so the release step and the action never happen in the
		    // same call.
		    if (ButtonCount == 1 && Input.touchCount == 0) ButtonCount = 2;
		    if (ButtonCount == 0 && SignFourTriggered == false)
		    {
			    ButtonCount = 1;
			    ButtonCooler = .5f;
			}
		//THIS IS THE INNER ACTION
	}
	
	public void HintActionThree(string Inner)
	{
		//THIS IS THE INNER ACTION
			if (ButtonCount == 2 && ButtonCooler > 0) 
		    {
		    	SignView = true;
		    	SignThreeTriggered = true;
			
		    	fader = GameObject.Find(Inner);
				FadeToDestroy();
		    }
		    
		    	if (ButtonCount == 1)
		    	{
		    		if(Input.touchCount == 0)
		    		{
		    			ButtonCount = 2;
		    			SignView = true;
		    		}
		    	}
		    	
		    // A triggered sign is never armed again.
		    if (ButtonCount == 0 && SignThreeTriggered == false)
		    {
			    ButtonCount = 1;
			    ButtonCooler = .5f;
			}
		//THIS IS THE INNER ACTION
	}
	
	public void HintActionTwo()
	{
	//THIS IS THE INNER ACTION
			if (ButtonCount == 2 && ButtonCooler > 0) 
		    {
		    
		    	SignView = true;
			
				target = GameObject.Find("Player");
				target.transform.position = target.transform.position + new Vector3(-17.5f, 0, 0);
				
				fader = GameObject.Find("hintcover2_2");
				FadeToDestroy();
			}
		    if (ButtonCount == 1 && Input.touchCount == 0) ButtonCount = 2;
		    if (ButtonCount == 0 && SignTwoTriggered == false)
		    {
			    ButtonCount = 1;
			    ButtonCooler = .5f;
			}
		//THIS IS THE INNER ACTION
	}
	
	public void HintActionOne(string Inner)
	{
		//THIS IS THE INNER ACTION
			if (ButtonCount == 2 && ButtonCooler > 0) 
		    {
		    	SignView = true;
		    	SignOneTriggered = true;
			    
		    	fader = GameObject.Find(Inner);
				FadeToDestroy();
			}
			
			    if (ButtonCount == 1)
		    	{
		    		if(Input.touchCount == 0)
		    		{
		    			ButtonCount = 2;
		    			SignView = true;
		    		}
		    	}
		    	
		    if (ButtonCount == 0 && SignOneTriggered == false)
		    {
			    ButtonCount = 1;
			    ButtonCooler = .5f;
			}
		//THIS IS THE INNER ACTION
	}
}
