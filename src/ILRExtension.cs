using UnityEngine;

/// <summary>
/// The script-component lookups the screens call: a script on an object is its component.
/// </summary>
public static class ILRExtension
{
	public static T GetMonoILRComponent<T>(this GameObject go) where T : Component
	{
		return go.GetComponent<T>();
	}

	public static T GetMonoILRComponent<T>(this Transform t) where T : Component
	{
		return t.GetComponent<T>();
	}
}
