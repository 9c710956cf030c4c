/*
 * Holds game-wide state in static fields, which belong to the type rather than to any scene object
 * and so keep their values across Application.LoadLevel calls. Menus and gameplay scripts read and
 * write these fields directly, for example game_Pause and score from the pause menu and TigerID
 * from the selection screen. resetValues restores the per-round fields to their starting values.
 */
using UnityEngine;

public class StaticVariables
{
	public static bool soundsEnabled = true;
	public static float mHealth = 1000;
	public static int mScore,runvoice , gameMode = 2;
	public static bool  isHorseMoving,isDinoMoving,isDinoDead,TigerAttack,isDeathAppear,CrocodileHealth, game_Pause;
	public static float timeFloat = 60;
	public static int hidethings,TigerID =1;
	public static bool isJumpButtonPressed,isJumpButton,iseffects = true,isSound = true,issetting = true;
	public static int hurdlecrossed;   // specifies no.of hurdels jumped once
	public static bool hurdleTouched;
	public static int score;
	public static bool isGameOver;
	public static int currentLevel;
	public static float xpos;
	public static float ypos;
	public static float zpos;
	public static int HorseSelect;
	/// <summary>
	/// Starting health values per animal type; resetValues leaves them unchanged.
	/// </summary>
	public static int NoofAnimalsDied,health_level1=100,health_level_elephent=500,health_level_wolf=300,health_level_deer=50,health_level_horse=25,health_level_tiger=1000,health_level_lion=1000;
	public static bool isAttackAppear; 
	// Use this for initialization
	void Start () 
	{
		isGameOver =false;
	}
	
	/// <summary>
	/// Clears the per-round flags, counters, timer and health. Score, TigerID and the sound and
	/// setting flags are left as they are.
	/// </summary>
	public static void resetValues()
	{
		isDinoMoving = false;
		isDinoDead = false;
		CrocodileHealth = false;
		isDeathAppear = false;
		timeFloat = 60;
		NoofAnimalsDied = 0;
		mHealth = 1000;
		TigerAttack = false;
		NoofAnimalsDied = 0;
		game_Pause = false;
		
	}	
}
