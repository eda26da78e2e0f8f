/*
 * Removes its own game object on the 31st FixedUpdate, counting steps in DestroyCount, so whatever
 * carries this component gets a fixed lifetime.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class DestroyHitSound : MonoBehaviour
{
    public int DestroyCount;
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void FixedUpdate()
    {
        DestroyCount++;
        if (DestroyCount > 30)
        {
            Object.Destroy(gameObject);
        }
    }
}
