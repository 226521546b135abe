/*
 * Holds game-wide counters and flags as public fields in a lazily created singleton. Scripts read
 * and write them through Instance, and because the object sits in a static field the values
 * survive scene changes.
 */
using UnityEngine;

public class GameManager {

	private static GameManager instance;
	public int point;
	public int characterID;
	public int ToolCounter;
	public int Character;
	public int BabyNo;
	public int SizzerCount;
	public int level;
	public int FruitEatCount;
	public bool Cotton;
	public bool showAd;
	public bool isMute;
	public bool Cp;
	public bool MiniGameComp;
	public bool EcgScreen;
	public bool Injection;
	public bool level3;
	public bool level7;
	public bool level2;
	public bool level1;
	public bool level5;
	public bool level6;
	public bool ThermaMeter;
	public bool Mask;
	public bool Stetho;
	public bool Tube;
	public bool Spray;
	public bool Tissue;

	/// <summary>
	/// The private constructor leaves Instance as the only way for other classes to get the object.
	/// </summary>
	private GameManager () {

	}

	public static GameManager Instance {
			get {

					if (instance == null) {
							instance = new GameManager ();
					}
					return instance;
			}
	}


}
