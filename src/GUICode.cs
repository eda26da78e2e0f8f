/*
 * Draws the in-game HUD on each OnGUI call from MainScriptAngry's static PlayerHealth and
 * PlayerScore: a translucent health panel, a bar scaled to health, the score, a fading "+points"
 * label, and a full-screen texture once health reaches zero. Start sizes the fonts and positions
 * from Screen.height once, so these values do not follow later resizes.
 */
using UnityEngine;

[System.Serializable]
public class GUICode : MonoBehaviour 
{	
	public Texture HealthBacker;
	public Texture HealthBar;
	public Texture FordTexture;
		
	public float GUIScale;

	public GUIStyle ScoreStyle;
	public GUIStyle TimeStyle;
	public GUIStyle OtherScoreStyle;
	
	public float ScoreXPos;
	public float ScoreYPos;
	
	public float TimeXPos;
	public float TimeYPos;
	
	public int ShowPointsGained;
	public int ShowPointsTempValue;
	static public int ShowPointsValue;
	 
	public void Start ()
	{	    	
		// Integer division happens before the float store: a 720-pixel-high screen gives 360,
		// which scales the whole HUD.
		GUIScale = Screen.height / 2;

		ScoreStyle.fontSize = Screen.height/22 + 7;
		TimeStyle.fontSize 	= Screen.height/15 + 10;
		OtherScoreStyle.fontSize = Screen.height/22 + 7;
		
		ScoreXPos = (GUIScale/1.35f);
		ScoreYPos = (GUIScale/3.5f);
		
	    TimeXPos = Screen.width / 2;
	    TimeYPos = Screen.height - (GUIScale / 8);
	    
	    ShowPointsTempValue = 0;
	    ShowPointsGained = 0;
	}
	
	public void OnGUI()
	{		

		GUI.color = new Color(1, 1, 1, 0.65f);
		GUI.DrawTexture(new Rect(0, 0, GUIScale, GUIScale/2.61f) , HealthBacker);
		
		GUI.color = new Color(1, 1, 1, 0.8f);
		float tempWidth;
		// The bar is 94.5% of GUIScale times the health fraction; with GUIScale 360 and health 50
		// it is 170.1 pixels wide.
		tempWidth = GUIScale*0.945f * (MainScriptAngry.PlayerHealth*0.01f);
		GUI.DrawTexture(new Rect(GUIScale/39, GUIScale/36, tempWidth, GUIScale*0.14f) , HealthBar);
		
		GUI.Label(new Rect(ScoreXPos,ScoreYPos,0,0), MainScriptAngry.PlayerScore + "", ScoreStyle);
		
		GUI.Label(new Rect(TimeXPos, TimeYPos, 0, 0), "Score", TimeStyle);
		
		// A nonzero static value is taken only once: it is copied, cleared, and starts a 90-count
		// display at full opacity.
		if (ShowPointsValue != 0)
		{
			ShowPointsTempValue = ShowPointsValue;
			ShowPointsGained = 90;
			ShowPointsValue = 0;
			Color tempAlpha;
			tempAlpha = OtherScoreStyle.normal.textColor;
			tempAlpha.a = 1;
			OtherScoreStyle.normal.textColor = tempAlpha;
		}
		
		if (ShowPointsGained > 30)
		{
			GUI.Label(new Rect(ScoreXPos, ScoreYPos + (GUIScale/6), 0, 0), "+" + ShowPointsTempValue, OtherScoreStyle);
			ShowPointsGained--;
		}
		else if(ShowPointsGained > 0)
		{
			// For counts 30 down to 1, alpha is count × 0.05, so 10 gives 0.5. Counts fall per
			// OnGUI call, and Unity can make several of those per frame.
			float tempAlpha2;
			Color tempAlpha1;
			tempAlpha2 = ShowPointsGained*0.05f;
			tempAlpha1 = OtherScoreStyle.normal.textColor;
			tempAlpha1.a = tempAlpha2;
			OtherScoreStyle.normal.textColor = tempAlpha1;
			GUI.Label(new Rect(ScoreXPos, ScoreYPos + (GUIScale/6), 0, 0), "+" + ShowPointsTempValue, OtherScoreStyle);
			ShowPointsGained--;
		}
		
		// Drawn last so it covers every other HUD element.
		if (MainScriptAngry.PlayerHealth <= 0) GUI.DrawTexture(new Rect(0, 0, Screen.width , Screen.height) , FordTexture);
	} 
}
