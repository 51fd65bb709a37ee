/*
 * Declares a parameterless delegate with no return value inside the UnityEngine namespace.
 */
namespace UnityEngine
{
	public delegate void CurrentState();
}
