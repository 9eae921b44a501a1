using UnityEngine;

/// <summary>
/// The saved game data, kept on Main's object.
/// </summary>
public class GameSaveData : MonoBehaviour
{
}
