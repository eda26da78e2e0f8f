/*
 * Draws the HUD, the round banner, the upgrade menu between rounds and the end screen with
 * immediate-mode GUI, reading and changing game state kept in MainScript statics. Start picks font
 * sizes by screen-height band and resets the static counters ShowRoundTimer and MenuDelay. OnGUI
 * advances its counters once per GUI event rather than per frame. It notices when EnemiesLeft
 * reaches zero and, after a delay, shows three buttons that each start the next round with a
 * different upgrade, sized by GetEnemiesToSpawn. Update applies one explosion force to nearby
 * rigidbodies during the outro.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class GUIScript : MonoBehaviour
{
    /// <summary>
    /// Being static, this value is shared by every instance and outlives scene loads, which is why
    /// Start sets it again.
    /// </summary>
    [NonSerialized]
    public static int ShowRoundTimer;
    public int ExplosionStatus;
    public Texture HealthBarBack;
    public Texture HealthBar;
    public Texture UpgradeMenu;
    public Texture FordTexture;
    public Texture WhiteFade;
    public Texture EndScreen;
    public Texture HighScore;
    public Texture Rooster;
    public float GUIScale;
    public GUIStyle HealthStyle;
    public GUIStyle ScoreStyle;
    public GUIStyle RoundStyle;
    public GUIStyle ButtonStyle;
    public GUIStyle EndScoreStyle;
    public GUIStyle BlankButtonStyle;
    public GUIStyle ShowRoundStyle;
    public float ShowRoundCurrentY;
    [NonSerialized]
    public static int MenuDelay;
    public float FadeAmount;
    public int FlipRooster;
    public int ShootTimerOffset;
    public virtual void Start()
    {
        // Sizes are multiplied by band: up to 480 px ×1, 481–719 ×1.4, 720–1080 ×1.8, above ×2.4;
        // the cast truncates, so 22×1.4 = 30.8 becomes 30.
        int healthFontSize = 22;
        int scoreFontSize = 32;
        int roundFontSize = 60;
        int endScoreFontSize = 60;
        int showRoundFontSize = 80;
        if (Screen.height <= 480)
        {
            HealthStyle.fontSize = healthFontSize;
            ScoreStyle.fontSize = scoreFontSize;
            RoundStyle.fontSize = roundFontSize;
            EndScoreStyle.fontSize = endScoreFontSize;
            ShowRoundStyle.fontSize = showRoundFontSize;
        }
        else if (Screen.height > 480 && Screen.height < 720)
        {
            HealthStyle.fontSize = (int)(healthFontSize * 1.4f);
            ScoreStyle.fontSize = (int)(scoreFontSize * 1.4f);
            RoundStyle.fontSize = (int)(roundFontSize * 1.4f);
            EndScoreStyle.fontSize = (int)(endScoreFontSize * 1.4f);
            ShowRoundStyle.fontSize = (int)(showRoundFontSize * 1.4f);
        }
        else if (Screen.height >= 720 && Screen.height <= 1080)
        {
            HealthStyle.fontSize = (int)(healthFontSize * 1.8f);
            ScoreStyle.fontSize = (int)(scoreFontSize * 1.8f);
            RoundStyle.fontSize = (int)(roundFontSize * 1.8f);
            EndScoreStyle.fontSize = (int)(endScoreFontSize * 1.8f);
            ShowRoundStyle.fontSize = (int)(showRoundFontSize * 1.8f);
        }
        else if (Screen.height > 1080)
        {
            HealthStyle.fontSize = (int)(healthFontSize * 2.4f);
            ScoreStyle.fontSize = (int)(scoreFontSize * 2.4f);
            RoundStyle.fontSize = (int)(roundFontSize * 2.4f);
            EndScoreStyle.fontSize = (int)(endScoreFontSize * 2.4f);
            ShowRoundStyle.fontSize = (int)(showRoundFontSize * 2.4f);
        }
        ShowRoundTimer = 1;
        MenuDelay = 0;
        FadeAmount = 0f;
        FlipRooster = 0;
        ExplosionStatus = 0;
        // Integer division happens before conversion, so a height of 1081 gives 540, just as 1080
        // does.
        GUIScale = Screen.height / 2;
        ShootTimerOffset = 0;
    }

    public virtual void OnGUI()
    {
        // The HUD and upgrade menu show only after the intro and while health is positive.
        if (MainScript.IntroTimer == 0 && MainScript.Health > 0)
        {
            GUI.DrawTexture(new Rect(GUIScale * 0.1f, GUIScale * 0.05f, GUIScale / 2f, GUIScale / 10f), HealthBarBack);
            // The fill width is the back bar's GUIScale/2 times Health over MaxHealth.
            GUI.DrawTexture(new Rect(GUIScale * 0.1f, GUIScale * 0.05f, GUIScale / 2f * (MainScript.Health / MainScript.MaxHealth), GUIScale / 10f), HealthBar);
            GUI.Label(new Rect(GUIScale * 0.15f, GUIScale * 0.2f, 0f, 0f), MainScript.Health + "/" + MainScript.MaxHealth, HealthStyle);
            GUI.DrawTexture(new Rect(GUIScale * 0.1f, GUIScale * 0.35f, GUIScale / 3f, GUIScale / 15f), HealthBarBack);
            if (MainScript.CanShoot > 0)
            {
                // Each cooldown unit is GUIScale/225 wide; subtracting ShootTimerOffset keeps
                // ShootDelay minus the offset unchanged when an upgrade lowers both by 2, so the
                // bar's full length stays the same.
                GUI.DrawTexture(new Rect(GUIScale * 0.1f, GUIScale * 0.35f, GUIScale / 225f * (MainScript.ShootDelay - MainScript.CanShoot + 1 - ShootTimerOffset), GUIScale / 15f), HealthBar);
            }
            else
            {
                GUI.DrawTexture(new Rect(GUIScale * 0.1f, GUIScale * 0.35f, GUIScale / 3f, GUIScale / 15f), HealthBar);
            }
            GUI.Label(new Rect(GUIScale * 0.25f, GUIScale * 1.5f, 0f, 0f), MainScript.Points + string.Empty, ScoreStyle);
            GUI.Label(new Rect(GUIScale * 0.08f, GUIScale * 1.7f, 0f, 0f), MainScript.Round + string.Empty, RoundStyle);
            GUI.Label(new Rect(Screen.width - GUIScale * 0.4f, GUIScale * 1.7f, 0f, 0f), MainScript.EnemiesLeft + string.Empty, RoundStyle);
            // ShowRoundTimer 1 places the banner half a GUIScale above the screen. From 2 to 69 it
            // slides down 4 px per call, from 70 to 119 it holds, from 120 to 199 it slides on,
            // and from 200 it is hidden.
            if (ShowRoundTimer == 1)
            {
                ShowRoundCurrentY = -GUIScale / 2f;
                ShowRoundTimer = 2;
            }
            if (ShowRoundTimer > 1 && ShowRoundTimer < 70)
            {
                GUI.Label(new Rect(GUIScale, ShowRoundCurrentY, 0f, 0f), "Round " + MainScript.Round, ShowRoundStyle);
                ShowRoundCurrentY += 4f;
                ShowRoundTimer++;
            }
            else if (ShowRoundTimer < 120)
            {
                GUI.Label(new Rect(GUIScale, ShowRoundCurrentY, 0f, 0f), "Round " + MainScript.Round, ShowRoundStyle);
                ShowRoundTimer++;
            }
            else if (ShowRoundTimer < 200)
            {
                GUI.Label(new Rect(GUIScale, ShowRoundCurrentY, 0f, 0f), "Round " + MainScript.Round, ShowRoundStyle);
                ShowRoundCurrentY += 4f;
                ShowRoundTimer++;
            }
            // MenuDelay counts calls while no enemies remain; testing for 1 grants the 1000 bonus
            // points and the speed increase once per cleared round.
            if (MainScript.EnemiesLeft == 0)
            {
                MenuDelay++;
                if (MenuDelay == 1)
                {
                    MainScript.Points += 1000;
                    MainScript.GlobalSpeed += 0.025f;
                }
            }
            else
            {
                MenuDelay = 0;
            }
            // The upgrade menu appears 150 calls after the round is cleared, and any button
            // refills EnemiesLeft, which sets MenuDelay back to 0 on the next call.
            if (MenuDelay >= 150)
            {
                GUI.DrawTexture(new Rect(Screen.width / 2 - GUIScale, 0f, GUIScale * 2f, GUIScale * 2f), UpgradeMenu);
                if (GUI.Button(new Rect(Screen.width / 2 - GUIScale * 0.9f, GUIScale / 12f, GUIScale * 1.8f, GUIScale / 1.8f), string.Empty, BlankButtonStyle))
                {
                    MainScript.Round++;
                    MainScript.RoundOver = 0;
                    MainScript.EnemiesToSpawn = GetEnemiesToSpawn();
                    MainScript.EnemiesLeft = MainScript.EnemiesToSpawn;
                    ShowRoundTimer = 1;
                    // Shoot delay drops by 2 only while it is above 5; 7 becomes 5 and then stays
                    // there.
                    if (MainScript.ShootDelay > 5)
                    {
                        MainScript.ShootDelay -= 2;
                        ShootTimerOffset -= 2;
                    }
                }
                if (GUI.Button(new Rect(Screen.width / 2 - GUIScale * 0.9f, GUIScale * 0.72f, GUIScale * 1.8f, GUIScale / 1.8f), string.Empty, BlankButtonStyle))
                {
                    MainScript.Round++;
                    MainScript.RoundOver = 0;
                    MainScript.EnemiesToSpawn = GetEnemiesToSpawn();
                    MainScript.EnemiesLeft = MainScript.EnemiesToSpawn;
                    ShowRoundTimer = 1;
                    // BlockScript reads SizeMultiplier in Start, so only blocks spawned after this
                    // upgrade grow.
                    MainScript.SizeMultiplier += 0.25f;
                }
                if (GUI.Button(new Rect(Screen.width / 2 - GUIScale * 0.9f, GUIScale * 1.37f, GUIScale * 1.8f, GUIScale / 1.8f), string.Empty, BlankButtonStyle))
                {
                    MainScript.Round++;
                    MainScript.RoundOver = 0;
                    MainScript.EnemiesToSpawn = GetEnemiesToSpawn();
                    MainScript.EnemiesLeft = MainScript.EnemiesToSpawn;
                    ShowRoundTimer = 1;
                    MainScript.Health += 300;
                    // Health gains 300 but is capped at 1000, so 850 becomes 1000.
                    if (MainScript.Health > 1000)
                    {
                        MainScript.Health = 1000;
                    }
                }
            }
        }
        if (MainScript.OutroTimer > 200)
        {
            // From 201 to 249 a white overlay fades in, gaining 0.015 alpha per GUI call.
            if (MainScript.OutroTimer < 250)
            {
                GUI.color = new Color(1f, 1f, 1f, FadeAmount);
                FadeAmount += 0.015f;
                GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), WhiteFade);
            }
            else
            {
                GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), EndScreen);
                // The rooster faces one way for 50 calls and then flips for 50, using a negative
                // width anchored at the right edge; at 100 it redraws unflipped and restarts the
                // count.
                if (FlipRooster < 50)
                {
                    GUI.DrawTexture(new Rect(Screen.width - GUIScale * 1.3f, GUIScale * 1.3f / 8f, GUIScale * 1.3f, GUIScale * 1.3f), Rooster);
                }
                else if (FlipRooster < 100)
                {
                    GUI.DrawTexture(new Rect(Screen.width, GUIScale * 1.3f / 8f, GUIScale * 1.3f * -1f, GUIScale * 1.3f), Rooster);
                }
                else
                {
                    GUI.DrawTexture(new Rect(Screen.width - GUIScale * 1.3f, GUIScale * 1.3f / 8f, GUIScale * 1.3f, GUIScale * 1.3f), Rooster);
                    FlipRooster = 0;
                }
                FlipRooster++;
                if (MainScript.GotHighScore == 1)
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2.5f, Screen.height / 2.5f, Screen.width / 3, GUIScale * 0.4f), HighScore);
                }
                GUI.Label(new Rect(Screen.width / 4.6f, Screen.height / 4, 0f, 0f), MainScript.Points + string.Empty, EndScoreStyle);
                GUI.Label(new Rect(Screen.width / 4.6f, Screen.height / 1.65f, 0f, 0f), MainScript.Round + string.Empty, EndScoreStyle);
                if (GUI.Button(new Rect(Screen.width / 4.05f, Screen.height * 0.75f, Screen.width / 1.9f, Screen.height / 5), string.Empty, BlankButtonStyle))
                {
                    // The end screen's single button loads the scene named Main Menu.
                    Application.LoadLevel("Main Menu");
                }
            }
        }
    }

    public virtual void Update()
    {
        // Three OutroTimer values are accepted so the check can still match if an Update misses
        // one, and ExplosionStatus limits the blast to one.
        if (ExplosionStatus == 0 && (MainScript.OutroTimer == 70 || MainScript.OutroTimer == 71 || MainScript.OutroTimer == 72))
        {
            float radius = 400f;
            float force = 600f;
            Vector3 center = new Vector3(15f, 3f, 0f);
            // Every collider within 400 units of the centre that has a Rigidbody gets a force of
            // 600, with an upwards modifier of 3.
            Collider[] array = Physics.OverlapSphere(center, radius);
            for (int i = 0; i < array.Length; i++)
            {
                Collider collider = array[i];
                if (collider && collider.GetComponent<Rigidbody>())
                {
                    collider.GetComponent<Rigidbody>().AddExplosionForce(force, center, radius, 3f);
                }
            }
            ExplosionStatus = 1;
        }
    }

    /// <summary>
    /// The integer Range gives 5 or 6, and Round×1.2 is added before truncating: in Round 3 that is
    /// 8.6 or 9.6, so 8 or 9 enemies.
    /// </summary>
    public virtual int GetEnemiesToSpawn()
    {
        return (int)(UnityEngine.Random.Range(5, 7) + MainScript.Round * 1.2f);
    }
}
