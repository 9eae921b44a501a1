using UnityEngine;

/// <summary>
/// The account level-up effect, shown once after the account levels up.
/// </summary>
public class AccountLevelUpEffect : MonoBehaviour
{
    public static AccountLevelUpEffect Instance;

    void Awake()
    {
        Instance = this;
    }

    public GameObject _effect;
    public int _viewLevel;

    public void ViewAccountLevelUpEff()
    {
        int level = UserInfo.Instance.UserInfoData.accountInfo.level;
        if (_viewLevel != 0 && level > _viewLevel)
        {
            _effect.SetActive(true);
        }
        _viewLevel = level;
    }
}
