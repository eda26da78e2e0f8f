/*
 * Labels its TextMesh with a plus sign and MainScript.LastPointValue on start.
 */
using System;
using UnityEngine;

[Serializable]
public class SetPointsScript : MonoBehaviour
{
	public virtual void Start()
	{
		GetComponent<TextMesh>().text = "+" + MainScript.LastPointValue;
	}

	public virtual void Update()
	{
	}
}
