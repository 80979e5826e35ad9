using UnityEngine;

/// <summary>
/// The state kept across scenes. One instance lives for the whole run, so every scene's scripts
/// read and set the same flags and counters.
/// </summary>
public class GameManager {

	private static GameManager instance;

	public static GameManager Instance {
		get {
			if (instance == null) {
				instance = new GameManager();
			}
			return instance;
		}
	}

	// Set on the first menu visit, so the logo plays only once.
	public bool b_IsFirstTime;
	// The stage that scene 1 loads: 0 the reception, 1 the washroom, 2 the pool.
	public int scene_count;
	public int tile_count;

	public bool first_check;
	public bool check1, check2, check3, check4, check5, check6, check7, check8;
	public bool shower_check1, shower_check2;
	public bool shower1, shower2;
	public bool tool2_check, tool2_check1, tool2_check2;
	public bool tool3_check1, tool3_check2;
}
