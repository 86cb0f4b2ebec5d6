/*
 * Holds the game's shared state in static fields, so values written in one scene are still there
 * after Application.LoadLevel loads another. The MonoBehaviour base and the empty Start and Update
 * add no behaviour. resetAllVariables puts the per-level progress back to its starting values but
 * leaves CharacterSelect and LevelSelect alone.
 */
using UnityEngine;

public class StaticVariables : MonoBehaviour {

	/// <summary>
	/// Written with 1, 2 or 3 by SplashScript.CharacterClicked before the level selection scene
	/// loads. It starts at 3, so that is the value read if no character was ever picked.
	/// </summary>
	public static int CharacterSelect = 3;
	public static int LevelSelect = 1;
	/// <summary>
	/// The dirt alphas start at 1, fully opaque, and the reset restores that value. The liquid
	/// cleaner alphas below start and reset at 0 instead.
	/// </summary>
	public static float DirtAlpha1 = 1f;
	public static float DirtAlpha2 = 1f;
	public static float DirtAlpha3 = 1f;
	public static float DirtAlpha4 = 1f;
	public static float DirtAlpha5 = 1f;
	public static float DirtAlpha6 = 1f;
	public static float DirtAlpha7 = 1f;
	public static float DirtAlpha8 = 1f;

	public static float LiquidCleanerAlpha1 = 0f;
	public static float LiquidCleanerAlpha2 = 0f;
	public static float LiquidCleanerAlpha3 = 0f;
	public static float LiquidCleanerAlpha4 = 0f;

	public static float RoomDirtAlpha1 = 1f;
	public static float RoomDirtAlpha2 = 1f;
	public static float RoomDirtAlpha3 = 1f;
	public static float RoomDirtAlpha4 = 1f;
	public static float RoomDirtAlpha5 = 1f;
	public static float RoomDirtAlpha6 = 1f;
	public static float RoomDirtAlpha7 = 1f;
	public static float RoomDirtAlpha8 = 1f;
	public static float RoomDirtAlpha9 = 1f;
	public static float RoomDirtAlpha10 = 1f;
	public static float RoomDirtAlpha11 = 1f;

	/// <summary>
	/// These counters start at 0 and are zeroed again by resetAllVariables.
	/// </summary>
	public static int GarbageCount;
	public static int SoapBubblesCount;
	public static int FreshItemsCount;
	public static int RoomGarbageItemCount;

	public static int ToiletFloorDirtCount;
	public static float ToiletFloorAlpha1 = 1f;
	public static float ToiletFloorAlpha2 = 1f;
	public static float ToiletFloorAlpha3 = 1f;

	public static int DirtCount;

	public static float ClothDropsAlpha = 1f;

	public static int PlateOnTableCount;
	public static int GlassOnTableCount;
	public static int ForkOnTableCount;
	public static int JuiceJugCount;

	public static int LiquidCleanCount;
	public static int CleaningMachineDirtCount;
	public static int WaterCount;

	public static int KitchenItemCount;
	public static int SoapBubblesKitchenCount;

	public static int itemOnSinkValue = 0;
	public static bool ScothUsed = false;

	public static int DressForIron;
	public static float DressIronAlpha;
	public static int SprayCount;


	/// <summary>
	/// Static fields otherwise keep whatever the last level left in them, so this must run before a
	/// level starts if its dirt and counters are to begin fresh. DressIronAlpha goes back to 0,
	/// which matches its default.
	/// </summary>
	public static void resetAllVariables()
	{	
		DirtAlpha1 = 1f;
		DirtAlpha2 = 1f;
		DirtAlpha3 = 1f;
		DirtAlpha4 = 1f;
		DirtAlpha5 = 1f;
		DirtAlpha6 = 1f;
		DirtAlpha7 = 1f;
		DirtAlpha8 = 1f;

		RoomDirtAlpha1 = 1f;
		RoomDirtAlpha2 = 1f;
		RoomDirtAlpha3 = 1f;
		RoomDirtAlpha4 = 1f;
		RoomDirtAlpha5 = 1f;
		RoomDirtAlpha6 = 1f;
		RoomDirtAlpha7 = 1f;
		RoomDirtAlpha8 = 1f;
		RoomDirtAlpha9 = 1f;
		RoomDirtAlpha10 = 1f;
		RoomDirtAlpha11 = 1f;

		ClothDropsAlpha = 1f;

		ToiletFloorAlpha1 = 1f;
		ToiletFloorAlpha2 = 1f;
		ToiletFloorAlpha3 = 1f;

		LiquidCleanerAlpha1 = 0f;
		LiquidCleanerAlpha2 = 0f;
		LiquidCleanerAlpha3 = 0f;
		LiquidCleanerAlpha4 = 0f;
		GarbageCount = 0;
		SoapBubblesCount = 0;
		FreshItemsCount = 0;
		RoomGarbageItemCount = 0;
		ToiletFloorDirtCount = 0;
		DirtCount = 0;
		PlateOnTableCount = 0;
		GlassOnTableCount = 0;
		ForkOnTableCount = 0;
		JuiceJugCount = 0;
		LiquidCleanCount = 0;
		CleaningMachineDirtCount = 0;
		WaterCount = 0;
		KitchenItemCount = 0;
		SoapBubblesKitchenCount = 0;
		itemOnSinkValue = 0;
		ScothUsed = false;

		DressForIron = 0;
		DressIronAlpha = 0;
		SprayCount = 0;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
