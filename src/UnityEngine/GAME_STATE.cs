/*
 * Eleven game states numbered 0 to 10 in order; the default value is TITLE_PAGE.
 */
namespace UnityEngine
{
	public enum GAME_STATE
	{
		TITLE_PAGE = 0,
		LOADING_PAGE = 1,
		MAIN_MENU = 2,
		STORE_PAGE = 3,
		SETTINGS_PAGE = 4,
		UPGRADE_PAGE = 5,
		LEVEL_SELECTION_PAGE = 6,
		INGAME = 7,
		PAUSE_PAGE = 8,
		LEVEL_FAIL = 9,
		LEVEL_COMPLETE = 10
	}
}
