using UnityEngine;


/// <summary>
/// Keyboard version of the hint signs: E aims a ray from the screen centre and activates the
/// sign hit within 4.5 units; P moves this object to the "Teleport" object.
/// </summary>
[System.Serializable]
public class TouchObjectsJava : MonoBehaviour
{
	
	public float ButtonCooler = .5f;
	public int ButtonCount = 0;
	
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
			
			if(Input.GetKeyDown(KeyCode.P))
			{
				GameObject spawn = GameObject.Find("Teleport");
				transform.position = spawn.transform.position;
			}
		
			if(Input.GetKeyDown(KeyCode.E))
			{
				// Ray is cast from the screen centre, not from the mouse.
				Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width/2,Screen.height/2,0));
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
		
			// ButtonCount is cleared only after the cooldown runs out, so the second press must
			// come within 0.5 seconds of the first.
			if (ButtonCooler > 0) ButtonCooler -= 1 * Time.deltaTime;
			else ButtonCount = 0;
			
			if (SignCoverAlpha > 0 && fader != null && SignCoverTimer > 0)
			{
				// Alpha drops 0.025 per Update for up to 40 updates, from 1 to 0 after 40 steps.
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
	
	/// <summary>
	/// First press arms with ButtonCount 1; a second press inside the cooldown moves the player
	/// 68.9 units along z, fades "hintcover5" and stores LevelKey = 1.
	/// </summary>
	public void HintActionFour()
	{
		//THIS IS THE INNER ACTION
			if (ButtonCount == 1 && ButtonCooler > 0) 
		    {
				target = GameObject.Find("Player");
				target.transform.position = target.transform.position + new Vector3(0, 0, 68.9f);
				
				fader = GameObject.Find("hintcover5");
				FadeToDestroy();
				
				PlayerPrefs.SetInt("LevelKey", 1);
			}
		    // Runs after the block above, so a first press never fires the action on the same
		    // call.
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
			if (ButtonCount == 1 && ButtonCooler > 0) 
		    {
		    	SignThreeTriggered = true;
			
		    	fader = GameObject.Find(Inner);
				FadeToDestroy();
		    }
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
			if (ButtonCount == 1 && ButtonCooler > 0) 
		    {
				target = GameObject.Find("Player");
				target.transform.position = target.transform.position + new Vector3(-17.5f, 0, 0);
				
				fader = GameObject.Find("hintcover2_2");
				FadeToDestroy();
			}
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
			if (ButtonCount == 1 && ButtonCooler > 0) 
		    {
		    	SignOneTriggered = true;
			    
		    	fader = GameObject.Find(Inner);
				FadeToDestroy();
			}
		    if (ButtonCount == 0 && SignOneTriggered == false)
		    {
			    ButtonCount = 1;
			    ButtonCooler = .5f;
			}
		//THIS IS THE INNER ACTION
	}
}
