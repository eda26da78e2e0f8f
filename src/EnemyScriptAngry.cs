using UnityEngine;

/// <summary>
/// Enemy: loses AttackValue health once per cat attack that reaches its trigger box; at 0 it gives its points
/// to the score and the "+points" popup and is removed.
/// </summary>
[System.Serializable]
public class EnemyScriptAngry : MonoBehaviour 
{

public int Health;
public int Points;

/// <summary>
/// Set when an attack hits; cleared once both attack counters are back to 0, so one attack hits once.
/// </summary>
bool GotThisAttack;

public void FixedUpdate () 
{
	if (MainScriptAngry.attackOne == 0 && MainScriptAngry.attackTwo == 0) GotThisAttack = false;
}

public void OnTriggerStay (Collider other) 
{
	if (other.gameObject.name == "cat" && (MainScriptAngry.attackOne > 0 || MainScriptAngry.attackTwo > 0) && !GotThisAttack)
	{
		GotThisAttack = true;
		Health -= MainScriptAngry.AttackValue;
		MainScriptAngry.EnemyGotAttacked = true;
		
		if (Health <= 0)
		{
			MainScriptAngry.PlayerScore += Points;
			GUICode.ShowPointsValue = Points;
			Destroy(gameObject);
		}
	}
}
}
