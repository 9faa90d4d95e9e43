/*
 * A lazily created singleton. It is a plain class rather than a component, so its fields persist
 * across scene loads and carry the player's selections from scene to scene.
 */
using UnityEngine;

public class GameManager 
{
	private static GameManager instance;

	public bool check;

	public int i_isFlavourSelect;
	public int i_isBowlSelect;
	public int i_isForkSelect;

	public int i_AddOnObj;

	public bool b_isCooking;
	public bool b_BurnerBtnOn;

	public float TimeObject = 60f;

	public bool IsAdReady = false;

	private GameManager (){}

	public static GameManager Instance
	{ 
		get 
		{ 
			if (instance == null) 
			{ 
				instance = new GameManager();
			} 
			return instance; 
		}
	}
}
