/*
 * Turns physics contacts on the cat into shared state in MainScriptAngry. Overlapping an enemy
 * hurtbox trigger costs health, gated by the CanHurt cooldown, and switches blood particles on.
 * Touching objects named floor or wall sets the flags that MainScriptAngry's movement, jump and
 * animation checks read.
 */
using UnityEngine;

[System.Serializable]
public class PlayerCollision : MonoBehaviour 
{
 		public ParticleEmitter BloodEmitterOne;
		public ParticleEmitter BloodEmitterTwo;
		public int LoadingHit;
		
		public void Start () 
		{
			BloodEmitterOne.emit = false;
			BloodEmitterTwo.emit = false;
			LoadingHit = 0;
 		}
 		
		/// <summary>
		/// Runs on every physics step while overlapping; hurtboxes 1 to 5 deal 4, 7, 10, 14 and 18.
		/// A hit sets CanHurt to 30, which MainScriptAngry counts down, so staying inside
		/// enemyhurtbox_5 from 100 health gives 82, then 64 once CanHurt is back at 0.
		/// </summary>
		public void OnTriggerStay (Collider other) 
		{
			if (other.gameObject.name == "enemyhurtbox_1")
			{
				if (MainScriptAngry.CanHurt == 0)
				{
					MainScriptAngry.PlayerHealth -= 4;
					MainScriptAngry.CanHurt = 30;
		    	}
		    	else if (MainScriptAngry.CanHurt > 0 && MainScriptAngry.CanHurt < 30)
		    	{
		    			// In each branch, blood keeps emitting during the cooldown while the
		    			// overlap lasts; OnTriggerExit switches it off.
		    			BloodEmitterOne.emit = true;
		    			BloodEmitterTwo.emit = true;
		    	}
			}
			else if (other.gameObject.name == "enemyhurtbox_2")
			{
				if (MainScriptAngry.CanHurt == 0)
				{
					MainScriptAngry.PlayerHealth -= 7;
					MainScriptAngry.CanHurt = 30;
		    	}
		    	else if (MainScriptAngry.CanHurt > 0 && MainScriptAngry.CanHurt < 30)
		    	{
		    			BloodEmitterOne.emit = true;
		    			BloodEmitterTwo.emit = true;
		    	}
			}
			else if (other.gameObject.name == "enemyhurtbox_3")
			{
				if (MainScriptAngry.CanHurt == 0)
				{
					MainScriptAngry.PlayerHealth -= 10;
					MainScriptAngry.CanHurt = 30;
		    	}
		    	else if (MainScriptAngry.CanHurt > 0 && MainScriptAngry.CanHurt < 30)
		    	{
		    			BloodEmitterOne.emit = true;
		    			BloodEmitterTwo.emit = true;
		    	}
			}
			else if (other.gameObject.name == "enemyhurtbox_4")
			{
				if (MainScriptAngry.CanHurt == 0)
				{
					MainScriptAngry.PlayerHealth -= 14;
					MainScriptAngry.CanHurt = 30;
		    	}
		    	else if (MainScriptAngry.CanHurt > 0 && MainScriptAngry.CanHurt < 30)
		    	{
		    			BloodEmitterOne.emit = true;
		    			BloodEmitterTwo.emit = true;
		    	}
			}
			else if (other.gameObject.name == "enemyhurtbox_5")
			{
				if (MainScriptAngry.CanHurt == 0)
				{
					MainScriptAngry.PlayerHealth -= 18;
					MainScriptAngry.CanHurt = 30;
		    	}
		    	else if (MainScriptAngry.CanHurt > 0 && MainScriptAngry.CanHurt < 30)
		    	{
		    			BloodEmitterOne.emit = true;
		    			BloodEmitterTwo.emit = true;
		    	}
			}
		}
		
		public void OnTriggerExit (Collider other) 
		{
			if (other.gameObject.name == "enemyhurtbox_1" || 
				other.gameObject.name == "enemyhurtbox_2" ||
				other.gameObject.name == "enemyhurtbox_3" || 
				other.gameObject.name == "enemyhurtbox_4" ||
				other.gameObject.name == "enemyhurtbox_5")
		    {
	    			BloodEmitterOne.emit = false;
	    			BloodEmitterTwo.emit = false;
		    }
		}
		
		/// <summary>
		/// Stay sets the flag again on each step, so leaving one floor object while another still
		/// touches clears it only until the next step.
		/// </summary>
		public void OnCollisionStay(Collision other)
		{
			if (other.gameObject.name == "floor") MainScriptAngry.CharacterCollidingFloor = true;
			if (other.gameObject.name == "wall") MainScriptAngry.CharacterCollidingWall = true;
		}
		
		public void OnCollisionExit(Collision other)
		{
			if (other.gameObject.name == "floor") MainScriptAngry.CharacterCollidingFloor = false;
			if (other.gameObject.name == "wall") MainScriptAngry.CharacterCollidingWall = false;
		}


}
