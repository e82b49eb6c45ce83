/*
 * Shared constants: a player tag, the game states compared against Player.gameState, speed values,
 * and language prefixes with English as the default.
 */
using UnityEngine;

public class Constant {
	
	//object tag
	public static string Player="Player";
	
	///state
	public static int State_Pause=0;
	
	public static int State_Normal=1;
	
	public static int State_Gameover=2;
	
	public static int State_Ready=3;
	
	//game constant
	public static int MaxSpeed=250;
	public static int PLAYER_SPEED=150;
	
	
	//language
	public static string ENGLISH="en/";
	
	public static string CHINESE="zh/";
	
	public static string CUR_LANGUAGE=ENGLISH;
	
}
