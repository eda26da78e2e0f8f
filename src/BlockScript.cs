/*
 * A projectile that flies from a start point to an end point taken from MainScript, growing and
 * spinning each physics step and counting the enemies it passes through. Start spawns two marker
 * objects from BlankObject to serve as fixed lerp endpoints. FixedUpdate moves between them by
 * Length and destroys all three once Length reaches 1, which takes about 40 steps at 0.025 each.
 * OnTriggerEnter raises EnemiesHit, writes MainScript.LastPointValue for the struck enemy to use
 * when it scores, and spawns a hit-sound prefab chosen by the hit count.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class BlockScript : MonoBehaviour
{
    public GameObject BlankObject;
    public GameObject StartObject;
    public GameObject EndObject;
    public float Length;
    public float Size;
    public int EnemiesHit;
    public AudioClip AudioHit1;
    public AudioClip AudioHit2;
    public AudioClip AudioHit3;
    public AudioClip AudioHit4;
    public AudioClip AudioHit5;
    public AudioClip AudioHit6;
    public AudioClip AudioHit7;
    public GameObject Hit1;
    public GameObject Hit2;
    public GameObject Hit3;
    public GameObject Hit4;
    public GameObject Hit5;
    public GameObject Hit6;
    public GameObject Hit7;
    public GameObject CurrentAudio;
    public float BulletYFix;
    public virtual void Start()
    {
        // The start marker is a separate object, so the lerp endpoints do not move along with this
        // one.
        StartObject = (GameObject)Object.Instantiate(BlankObject, MainScript.BulletStart, Quaternion.Euler(0f, 0f, 0f));
        if (MainScript.BulletYPos > 0)
        {
            // The end point is BulletEnd scaled by 2.2, then shifted along z by the sign of
            // BulletYPos; with ScreenRatio 1 this adds 1*15-8 = 7 to z.
            EndObject = (GameObject)Object.Instantiate(BlankObject, MainScript.BulletEnd * 2.2f + new Vector3(0f, 0f, MainScript.ScreenRatio * 15f - 8f), Quaternion.Euler(0f, 0f, 0f));
        }
        if (MainScript.BulletYPos < 0)
        {
            // Below centre the z shift is subtracted, and it uses the steeper formula unless
            // ScreenRatio exceeds 76; with ScreenRatio 1 that is 38-21 = 17.
            if (MainScript.ScreenRatio > 76)
            {
                EndObject = (GameObject)Object.Instantiate(BlankObject, MainScript.BulletEnd * 2.2f - new Vector3(0f, 0f, MainScript.ScreenRatio * 15f - 8f), Quaternion.Euler(0f, 0f, 0f));
            }
            else
            {
                EndObject = (GameObject)Object.Instantiate(BlankObject, MainScript.BulletEnd * 2.2f - new Vector3(0f, 0f, MainScript.ScreenRatio * 38f - 21f), Quaternion.Euler(0f, 0f, 0f));
            }
        }
        if (MainScript.BulletYPos == 0)
        {
            EndObject = (GameObject)Object.Instantiate(BlankObject, MainScript.BulletEnd * 2.2f, Quaternion.Euler(0f, 0f, 0f));
        }
        Length = 0f;
        Size = MainScript.SizeMultiplier;
        EnemiesHit = 0;
    }

    public virtual void FixedUpdate()
    {
        // Scale is applied before it grows, so the first step uses SizeMultiplier as is, and each
        // later step adds 0.065.
        gameObject.transform.localScale = new Vector3(Size, Size, Size);
        Size += 0.065f;
        // Rotation is a struct, so the yaw is changed on a copy and written back, turning 5
        // degrees per step.
        float yaw = gameObject.transform.rotation.eulerAngles.y + 5f;
        Quaternion rotation = gameObject.transform.rotation;
        Vector3 eulerAngles = rotation.eulerAngles;
        eulerAngles.y = yaw;
        rotation.eulerAngles = eulerAngles;
        gameObject.transform.rotation = rotation;
        // Length is read before it advances, so the first step places the block exactly on the
        // start marker.
        gameObject.transform.position = Vector3.Lerp(StartObject.transform.position, EndObject.transform.position, Length);
        Length += 0.025f;
        if (Length >= 1f)
        {
            Object.Destroy(StartObject);
            Object.Destroy(EndObject);
            Object.Destroy(gameObject);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // Any trigger not named Rooster counts as a hit, which lets one block pass through several
        // enemies.
        if (other.name != "Rooster")
        {
            EnemiesHit++;
            // Each hit raises the value by 30, so the first hit is worth 100, the second 130 and
            // the third 160.
            MainScript.LastPointValue = 70 + EnemiesHit * 30;
            if (MainMenuScript.SoundIsOn == 1)
            {
                // There is one sound prefab per hit count; from the seventh hit on, Hit7 is
                // reused.
                if (EnemiesHit == 1)
                {
                    CurrentAudio = (GameObject)Object.Instantiate(Hit1, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
                }
                else if (EnemiesHit == 2)
                {
                    CurrentAudio = (GameObject)Object.Instantiate(Hit2, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
                }
                else if (EnemiesHit == 3)
                {
                    CurrentAudio = (GameObject)Object.Instantiate(Hit3, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
                }
                else if (EnemiesHit == 4)
                {
                    CurrentAudio = (GameObject)Object.Instantiate(Hit4, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
                }
                else if (EnemiesHit == 5)
                {
                    CurrentAudio = (GameObject)Object.Instantiate(Hit5, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
                }
                else if (EnemiesHit == 6)
                {
                    CurrentAudio = (GameObject)Object.Instantiate(Hit6, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
                }
                else if (EnemiesHit >= 7)
                {
                    CurrentAudio = (GameObject)Object.Instantiate(Hit7, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
                }
            }
        }
    }
}
