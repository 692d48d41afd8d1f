/*
 * Holds game-wide state as static fields shared by scene scripts. Nothing resets them here, so
 * values such as LevelTargetCount, LevelSuccessFlag and damage_player keep their values across
 * scene loads until other code writes them.
 */
using UnityEngine;

// Global Game Handler class for Moon Hero Game

public static class GlobalGameHandler{
	//Game State 

	public enum GameState
	{
			GameOnMainMenu,
			GameOnLevelSelection,
			GameOnExit,
			GameStart
	};
	public static GameState gameState;
	// Define all the Global variables
	public static int LevelNo;
	public static float LevelTime;
	public static bool LevelSuccessFlag;
	public static bool LevelOverFlag;
	public static bool LevelTimesUpFlag;
	public static bool LevelPauseFlag;
	/// <summary>
	/// Decremented once per enemy death; reaching zero lets the level be flagged a success.
	/// </summary>
	public static int LevelTargetCount;
	public static int TotalEnemy;
	public static bool TiltControl=false;
	public static int[] TotalBulletArray = {8,15,20,30,8,100,100,100,100,100};
	public static int PlayerBullet=0;
	public static bool PlayerLastBullet = false;
	public static bool enemyLastBullet = false;
	public static bool isRobot=false;
	public static int HulkStatus;
	public static float damage_player=100;
}
