/// <summary>
/// The game's own constants.
/// </summary>
public static class GameData
{
	// Build index of the game scene; the menu that holds the Play button is 0.
	public const int SCENE_GAME = 1;
	// The store's product id for removing the adverts.
	public const string IAP_REMOVE_ADS = "remove_ads";
}
