using UnityEngine;

/// <summary>
/// The tips shown with a lost battle's result.
/// </summary>
public class AdvQuestTipUI : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }
}
