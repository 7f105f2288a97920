using UnityEngine;

/// <summary>
/// Static settings outlive scene loads. Sound reads and flips the sound flag, and the other flags
/// and sizes keep the defaults shown.
/// </summary>
public class paraGlobal : MonoBehaviour {
	public static bool sound=true;
  	public static bool enablePress=true;  	
  public static bool EnableParticle = true;
	public static int w=480;
	public static int h=800;

	public enum SCENE {
		GAME1,
		GAME2
	}

	public enum ITEM_TAG{
		ITEMS1,
		ITEMS2
	}
}
