/*
 * Holds the Unity-assigned references for a wipe-out result panel: reward and shard templates,
 * their table, star sprites, gold, exp and bonus labels, and the battle hero slots.
 */
using UnityEngine;
using LitJson;
using MyTable;

public class AdvWipeOutResult : MonoBehaviour
{
    public GameObject rewardDemo;
    public GameObject shardDemo;
    public UITable rewardTable;
    public static AdvWipeOutResult Instance;

    public UISprite[] stars;
    public UILabel GetGold;                    // 通關得到金錢
    public UILabel GetExp;                     // 通關得到經驗值
    public UILabel staticLabel_BonusReward;    // 通關得到道具

    public UILabel QuestName;				// 任務名稱
    public UILabel confirm;
    public UILabel cancle;

    public UILabel expValue;

    public AdvQuestResultHeroSlot[] _successHeroSlot;//戰鬥英雄

}
