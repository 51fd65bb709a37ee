/// <summary>
/// Chooses global or local coordinates; Global is zero and the default value.
/// </summary>
public enum TransfPosition
{
	Global = 0,
	Local = 1
}
