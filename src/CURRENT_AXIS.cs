/// <summary>
/// Three axes numbered 0 to 2; the default value is X_AXIS.
/// </summary>
public enum CURRENT_AXIS
{
	X_AXIS = 0,
	Y_AXIS = 1,
	Z_AXIS = 2
}
