using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hero screen's menu bar; its first button follows the open screen.
/// </summary>
public class MenuBarUI : MonoBehaviour
{
	public static MenuBarUI Instance;

	public List<MenuBarButton> BtnObjs = new List<MenuBarButton>();

	void Awake()
	{
		Instance = this;
	}
}
