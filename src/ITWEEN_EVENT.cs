/// <summary>
/// Two tween event kinds; ON_COMPLETE is zero, so it is the default.
/// </summary>
public enum ITWEEN_EVENT
{
	ON_COMPLETE = 0,
	LOOP = 1
}
