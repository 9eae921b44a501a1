/*
 * Fills one altar row from an Altar_Info. The icon and name come from the
 * GuildAltarBattleTableData row for info.Id, and the occupant comes from the info itself. The
 * attack click opens AltarUI with the stored info.
 */
using UnityEngine;

public class AltarInfo : MonoBehaviour
{
    public UILabel Label_AltarName;
    public UILabel Label_AltarPlayer;
    public UILabel Label_GuildName;
    public UISprite Sprite_Altar;

    private Altar_Info _info;

    public void Setup(Altar_Info info)
    {
        // OnClickAttack reuses this stored info, so Setup must run before the row can be clicked.
        _info = info;
        Sprite_Altar.spriteName = Table<GuildAltarBattleTableData>.GetProperty(info.Id).ResourseIcon;
        Label_AltarName.text = Table<GuildAltarBattleTableData>.GetProperty(info.Id).Name;
        Label_AltarPlayer.text = info.occupatUserName;
        if (info.occupatGuildName != null)
        {
            Label_GuildName.text = info.occupatGuildName;
        }
        else
        {
            Label_GuildName.text = InGameMessageTable.GetPropertyFromLanguage("Lbl_Nothing");
        }
    }

    public void OnClickAttack()
    {
        AltarUI.Instance.Show(_info);
    }
}
