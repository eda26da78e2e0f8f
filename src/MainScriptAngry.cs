/*
 * Drives the touch-controlled cat on each physics step and shares state through static fields.
 * PlayerCollision writes the floor/wall flags, health and CanHurt, and GUICode reads health and
 * score. FixedUpdate reads a bottom-left virtual joystick to move and turn the cat and a
 * right-column pair of touch zones for jump and attacks. It then picks an animation, runs the
 * jump, attack, death and hurt timers, and publishes the cat's position. OnGUI only draws the
 * controls, while their hit areas are tested in FixedUpdate from raw touch positions, so the two
 * must stay aligned.
 */
using UnityEngine;

[System.Serializable]
public class MainScriptAngry : MonoBehaviour 
{

static public float CharacterXLocation;
static public float CharacterYLocation;

static public bool CharacterCollidingFloor;
static public bool CharacterCollidingWall;

static public bool EnemyGotAttacked;
static public int AttackValue;

static public int PlayerHealth;
static public int PlayerScore;

public GameObject cat;

public ParticleEmitter BloodEmitterOne;
public ParticleEmitter BloodEmitterTwo;

static public int attackOne;
static public int attackTwo;
 
/// <summary>
/// Hurt cooldown, lowered by one on each FixedUpdate; PlayerCollision deals damage only while it is
/// zero.
/// </summary>
static public int CanHurt;

public Texture joystickbacker;
public Texture joystick;

public Texture buttonA;
public Texture buttonB;

public float GUIScale;
public float ButtonScale;

public float XCenter;
public float YCenter;
public float FullLength;
public float HalfLength;

public Vector2 JoystickPos;
public float XSpeed;
public float YSpeed;

public int JumpTimer;

/// <summary>
/// Counts the steps since the cat died; the level loads again at 100.
/// </summary>
public int DeathTimer;

public void Start () 
{
	// On a 720-pixel-high screen, GUIScale is 360 and ButtonScale 180, so FullLength is 390 and
	// HalfLength, the joystick centre in touch coordinates, is 195.
	GUIScale = Screen.height/2;
	ButtonScale = Screen.height/4;
	
	XCenter = (GUIScale / 2) - (GUIScale / 13);
	YCenter = (GUIScale * 2) - ( (GUIScale / 2) + (GUIScale / 6) );
	
	FullLength = GUIScale + (GUIScale / 12);
	HalfLength = FullLength / 2;
	
	JoystickPos = new Vector2( XCenter, YCenter );
	
	attackOne = 0;
	attackTwo = 0;
	
	PlayerHealth = 100;
	
	CanHurt = 0;
	JumpTimer = 0;
}

public void FixedUpdate () 
{
	if (PlayerHealth > 0)
	{

		int fingers = Input.touchCount;
		bool touching = false;
		Touch touch;
		
		for (int i = 0; i < fingers; i++)
		{
			
			if (!touching)
			{
		    	touch = Input.GetTouch(i);
		    	
				// Only the first touch inside the bottom-left square of side 1.25 × FullLength
				// (487.5 pixels at 720 high) steers; touch y counts up from the bottom.
				if (touch.position.x < FullLength + (FullLength / 4))
				{
		    	if (touch.position.y < FullLength + (FullLength / 4) && !touching) 
		    	{
		    		touching = true;
		    	
		    		JoystickPos[0] = touch.position.x - (GUIScale / 8);
		    		// GUI y runs down from the top, so touch y is flipped, and subtracting
		    		// GUIScale/8 centres the GUIScale/4 knob on the finger.
		    		JoystickPos[1] = Screen.height - touch.position.y - (GUIScale / 8);
		    		
		    	// Movement is skipped only while the cat is off the floor and against a wall.
		    	if (CharacterCollidingFloor == true || CharacterCollidingWall == false)
		    	{
		    		Vector3 catPosition;
		    		
			    	if (touch.position.y > HalfLength)
			    	{
			    		// Speed is the offset from HalfLength divided by HalfLength, quartered and
			    		// capped at 0.18. A touch at y 292.5 gives (292.5−195)/195/4 = 0.125, and
			    		// the cap is reached past 140.4 pixels from the centre.
			    		YSpeed = ( (touch.position.y - HalfLength) / HalfLength) / 4;
			    		if (YSpeed > 0.18f) YSpeed = 0.18f;
				    	catPosition = cat.transform.position;
				    	catPosition.z += YSpeed;
				    	cat.transform.position = catPosition;
				    }
				    else if (touch.position.y < HalfLength)
				    {
			    		YSpeed = -( ( HalfLength - touch.position.y) / HalfLength) / 4;
			    		if (YSpeed < -0.18f) YSpeed = -0.18f;
				    	catPosition = cat.transform.position;
				    	catPosition.z += YSpeed;
				    	cat.transform.position = catPosition;
				    }
				    
				    if (touch.position.x < HalfLength)
				    {
				    	XSpeed = -( ( HalfLength - touch.position.x) / HalfLength) / 4;
				    	if (XSpeed < -0.18f) XSpeed = -0.18f;
				    	catPosition = cat.transform.position;
				    	catPosition.x += XSpeed;
				    	cat.transform.position = catPosition;
				    }
				    if (touch.position.x > HalfLength)
				    {
				    	XSpeed = ( (touch.position.x - HalfLength) / HalfLength) / 4;
				    	if (XSpeed > 0.18f) XSpeed = 0.18f;
				    	catPosition = cat.transform.position;
				    	catPosition.x += XSpeed;
				    	cat.transform.position = catPosition;
				    }
				}
						    	
				// fix rotation...
				// might not be pretty but it seems to work well
						    	
				cat.transform.eulerAngles = new Vector3(cat.transform.eulerAngles.x, Mathf.Atan2(XSpeed, YSpeed) * Mathf.Rad2Deg, cat.transform.eulerAngles.z);
						    	
						    	
				    touching = true;
				}
				}
			}
		}
		
		// With no steering touch, the knob recentres and both speeds drop to zero, which selects
		// Idle below.
		if (!touching)
		{
			JoystickPos[0] = XCenter;
			JoystickPos[1] = YCenter;
			
			XSpeed = 0;
			YSpeed = 0;
		}
		
		//BUTTON:
		
		for (int i = 0; i < fingers; i++)
		{
			
		 	touch = Input.GetTouch(i); 
		 	
			// In the right column, touch y below ButtonScale is the jump zone (buttonA). The range
			// from ButtonScale up to Screen.height − 2·ButtonScale, which is 180–360 at 720 high,
			// is the attack zone (buttonB).
			if (touch.position.x > Screen.width - ButtonScale)
			{
		    	if (touch.position.y < Screen.height - ButtonScale - ButtonScale) 
		    	{
		    		if (touch.position.y < ButtonScale) 
		    		{
					    if (CharacterCollidingFloor == true && JumpTimer == 0)
					    {
							//this is the Jump
				    		cat.GetComponent<Rigidbody>().AddForce(Vector3.up * 300);
				    		// Blocks another jump for 85 physics steps.
				    		JumpTimer = 85;
					   	}
				    }
				    else if (attackOne == 0 && attackTwo == 0) 
				    {
				    	// Near-still (both speeds within ±0.1) gives the lunge attack. Moving on
				    	// the floor gives the stronger forward-and-up attack, and moving in the
				    	// air starts attackOne with no force.
				    	if (XSpeed <= 0.1f && YSpeed <= 0.1f && XSpeed >= -0.1f && YSpeed >= -0.1f) 
				    	{
							//this is the attack
				    		cat.GetComponent<Rigidbody>().AddForce(cat.transform.forward * 280);
				    		attackOne = 1;
				    	}
				    	else if (CharacterCollidingFloor == true) 
				    	{
							//this is a special attack
				    		cat.GetComponent<Rigidbody>().AddForce(cat.transform.forward * 400);
				    		cat.GetComponent<Rigidbody>().AddForce(cat.transform.up * 200);
				    		attackTwo = 1;
				    	}
				    	else
				    	{
				    		attackOne = 1;
				    	}
				    }
				}
			}
		}
		
		}
		//Apply knockback
		if (CharacterCollidingWall == true) cat.GetComponent<Rigidbody>().AddForce(cat.transform.forward * -6);
		
		//Animation handler
		if (PlayerHealth > 0)
		{
			// Walk is reached only when a speed is nonzero but both lie strictly within ±0.1.
			if (CharacterCollidingFloor == false) cat.GetComponent<Animation>().CrossFade("Jump");
			else if (XSpeed == 0 && YSpeed == 0) cat.GetComponent<Animation>().CrossFade("Idle");
			else if (XSpeed >= 0.1f || YSpeed >= 0.1f || XSpeed <= -0.1f || YSpeed <= -0.1f) cat.GetComponent<Animation>().CrossFade("Run");
			else if (XSpeed < 0.1f || YSpeed < 0.1f || XSpeed > -0.1f || YSpeed > -0.1f) cat.GetComponent<Animation>().CrossFade("Walk");
		}
		else
		{
			//For when the character is totally... " Killed'... o_o"
			
			cat.GetComponent<Animation>().CrossFade("die");
			cat.GetComponent<Rigidbody>().mass = 8;
			cat.GetComponent<Rigidbody>().angularDrag = 4;
			
			// The reload waits 100 steps, so the death can be seen.
			if (DeathTimer < 100) DeathTimer++;
			else Application.LoadLevel("LevelScene");
		}
		
		//handling the timer
		if (JumpTimer > 0) JumpTimer--;
		
		// These timers run after the movement animation, so their CrossFade wins this step.
		// attackOne counts 1 to 30 and attackTwo 1 to 16 before resetting to 0, and no new attack
		// starts while either is nonzero.
		if (attackOne > 0) 
		{
			cat.GetComponent<Animation>().CrossFade("AttackOne");
			// AttackValue keeps the last attack kind; nothing here clears it when the attack ends.
			AttackValue = 1;
			
			if (attackOne < 30) attackOne++;
			else attackOne = 0;
		}
		else if (attackTwo > 0) 
		{
			cat.GetComponent<Animation>().CrossFade("Jump");
			AttackValue = 2;
			
			if (attackTwo < 16) attackTwo++;
			else attackTwo = 0;
		}
		
		// Blood shows only on a step where a hit is flagged during an active attack; a flag raised
		// outside an attack stays set until one runs.
		BloodEmitterOne.emit = false;
		BloodEmitterTwo.emit = false;
		
		if (EnemyGotAttacked == true)
		{
			if (attackOne > 0 || attackTwo > 0)
    		{
    			BloodEmitterOne.emit = true;
    			BloodEmitterTwo.emit = true;
    			
    			EnemyGotAttacked = false;
			}
		} 	
		
	CharacterXLocation = cat.transform.position.x;
	// The z coordinate is published as the Y location.
	CharacterYLocation = cat.transform.position.z;
	
	if (CanHurt > 0) CanHurt--;
}

public void OnGUI()
{
	GUI.color = new Color(1, 1, 1, 0.35f);
	// The buttons use the label style and have empty bodies, so they only draw; the backer is a
	// GUIScale square inset by GUIScale/24.
	if (GUI.Button(new Rect(GUIScale / 24, GUIScale - (GUIScale / 24), GUIScale, GUIScale), joystickbacker, GUI.skin.label)) 
	{}
	
	GUI.color = new Color(1, 1, 1, 1);
	if (GUI.Button(new Rect(JoystickPos[0], JoystickPos[1], GUIScale / 4, GUIScale / 4), joystick, GUI.skin.label)) 
	{}
	
	if (GUI.Button(new Rect(Screen.width - (ButtonScale), Screen.height - (ButtonScale), ButtonScale, ButtonScale), buttonA, GUI.skin.label)) 
	{}
	
	if (GUI.Button(new Rect(Screen.width - (ButtonScale), Screen.height - (ButtonScale) - (ButtonScale), ButtonScale, ButtonScale), buttonB, GUI.skin.label)) 
	{}
}
}
