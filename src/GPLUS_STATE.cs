/// <summary>
/// Two visibility states; SHOW is zero and therefore the default value.
/// </summary>
public enum GPLUS_STATE
{
	SHOW = 0,
	HIDE = 1
}
