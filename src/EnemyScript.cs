/*
 * An enemy that spawns at x = -95 with a random z, walks in +x to its stop line, then pecks and
 * drains MainScript.Health. Alive works as a three-state flag. At 1 the enemy walks or attacks. A
 * trigger hit sets it to 0, and the next FixedUpdate turns that into a single scoring step. At -1
 * the enemy waits, sinks and is destroyed. One enemy in five is big: it is slower, hits harder,
 * stops earlier, takes two hits and scores double the LastPointValue that BlockScript wrote.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class EnemyScript : MonoBehaviour
{
    public Vector3 StartLocation;
    public float StopLocation;
    public float Speed;
    public int Alive;
    public int DeathTimer;
    public int Big;
    public int Health;
    public float AttackDamage;
    public GameObject ScoreText;
    public GameObject ScoreTextNew;
    public AudioClip ChickenSound;
    public GameObject ChickenSoundObject;
    public GameObject CurrentAudio;
    public virtual void Start()
    {
        Alive = 1;
        DeathTimer = 0;
        // The integer Range excludes its upper bound, so the roll is 1 to 5 and one enemy in five
        // is big.
        int sizeRoll = UnityEngine.Random.Range(1, 6);
        if (sizeRoll == 1)
        {
            Big = 1;
        }
        else
        {
            Big = 0;
        }
        if (Big == 1)
        {
            Health = 2;
            Speed = MainScript.GlobalSpeed - 0.08f;
            AttackDamage = 2 + MainScript.Round / 10;
            // Enemies walk in +x from -95, so a big enemy reaches its stop at -10 before a small
            // one reaches -6.
            StopLocation = -10f;
            gameObject.transform.localScale = new Vector3(1.45f, 1.45f, 1.45f);
        }
        else
        {
            Health = 1;
            Speed = MainScript.GlobalSpeed;
            AttackDamage = 1 + MainScript.Round / 10;
            StopLocation = -6f;
        }
        // With the integer overload, spawn z is a whole number from -20 to 19.
        float spawnZ = UnityEngine.Random.Range(-20, 20);
        StartLocation = new Vector3(-95f, 0f, spawnZ);
        gameObject.transform.position = StartLocation;
    }

    public virtual void FixedUpdate()
    {
        if (Alive == 1)
        {
            MainScript.EnemiesAlive = 1;
            // Damage is taken on every physics step while pecking, not once per attack.
            if (gameObject.transform.position.x < StopLocation)
            {
                Vector3 position = gameObject.transform.position;
                position.x += Speed;
                gameObject.transform.position = position;
                gameObject.GetComponent<Animation>().CrossFade("Walk");
            }
            else
            {
                gameObject.GetComponent<Animation>().CrossFade("Peck");
                MainScript.Health -= AttackDamage;
            }
        }
        else if (Alive == 0)
        {
            if (Big == 0)
            {
                MainScript.Points += MainScript.LastPointValue;
            }
            else
            {
                // A big enemy doubles LastPointValue in MainScript before adding it, so after a
                // second hit (130) it scores 260 and leaves 260 stored.
                MainScript.LastPointValue *= 2;
                MainScript.Points += MainScript.LastPointValue;
                if (MainMenuScript.SoundIsOn == 1)
                {
                    CurrentAudio = (GameObject)Object.Instantiate(ChickenSoundObject, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
                }
            }
            MainScript.EnemiesLeft--;
            ScoreTextNew = (GameObject)Object.Instantiate(ScoreText, gameObject.transform.position + new Vector3(2f, 0f, -3f), Quaternion.Euler(90f, 0f, 180f));
            gameObject.GetComponent<Animation>().CrossFade("Die");
            // Moving to -1 in the same step that scores means the points, the EnemiesLeft
            // decrement and the score text happen once per death.
            Alive = -1;
        }
        if (Alive == -1)
        {
            // The enemy stays still for 60 steps, then the body and its text sink 0.2 per step: a
            // small enemy is removed after 21 sinking steps (4.2 units), a big one after 31 (6.2).
            if (DeathTimer < 60)
            {
                DeathTimer++;
            }
            else
            {
                Vector3 position = gameObject.transform.position;
                position.y -= 0.2f;
                gameObject.transform.position = position;
                Vector3 textPosition = ScoreTextNew.transform.position;
                textPosition.y -= 0.2f;
                ScoreTextNew.transform.position = textPosition;
                DeathTimer++;
            }
            if (Big == 0)
            {
                if (DeathTimer > 80)
                {
                    Object.Destroy(ScoreTextNew);
                    Object.Destroy(gameObject);
                }
            }
            else if (DeathTimer > 90)
            {
                Object.Destroy(ScoreTextNew);
                Object.Destroy(gameObject);
            }
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // Any trigger except one named Block does damage. A small enemy dies on the first hit. A
        // big one loses its extra health first and dies on the next hit. Nothing happens once
        // Alive is no longer 1.
        if (other.name != "Block")
        {
            if (Big == 0)
            {
                if (Alive == 1)
                {
                    Alive = 0;
                    Health = 0;
                }
            }
            else if (Alive == 1 && Health > 1)
            {
                Health--;
            }
            else if (Alive == 1)
            {
                Alive = 0;
            }
        }
    }
}
