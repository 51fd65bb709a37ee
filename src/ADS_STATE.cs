/// <summary>
/// Five page contexts numbered 0 to 4; the default value is MENU_PAGE.
/// </summary>
public enum ADS_STATE
{
	MENU_PAGE = 0,
	LEVEL_COMPLETE = 1,
	LEVEL_FAIL = 2,
	OTHER_PAGE = 3,
	INGAME_PAGE = 4
}
