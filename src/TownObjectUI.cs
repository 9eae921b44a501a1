using UnityEngine;

/// <summary>
/// The tap marker over a building, and the effect shown while a building is grabbed for placement.
/// </summary>
public class TownObjectUI : MonoBehaviour
{
    public Vector3 _clickPos;
    public GameObject _grapEffect;

    /// <summary>Puts the tap marker over the building where it now stands.</summary>
    public void UpdateClickObjectPos()
    {
        _clickPos = transform.position;
    }

    public void HideGrapEffect()
    {
        if (_grapEffect != null)
        {
            _grapEffect.SetActive(false);
        }
    }
}
