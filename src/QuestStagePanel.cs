using UnityEngine;

/// <summary>
/// The adventure's stage map: one stage (area) of common or elite quests, with the area's shard
/// box. It keeps the reply of the last adventure started.
/// </summary>
public class QuestStagePanel : MonoBehaviour
{
    public enum QuestStageState
    {
        NORMAL,
        SHARDPANEL,
        kHide,
    }

    public static QuestStagePanel Instance;

    public QuestStageState _state = QuestStageState.NORMAL;
    public S2C_AdvStart advStart = new S2C_AdvStart();
    public ShardUI _shardUI;

    int _stageIdx;
    int _questType;

    void Awake()
    {
        Instance = this;
        _shardUI._shardState = (ShardUI.ShardState)_stageIdx;
    }

    void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.Adv_Start, Recv_AdvStart);
    }

    /// <summary>The stage panel is shown: its map.</summary>
    void OnEnable()
    {
        _state = QuestStageState.NORMAL;
    }

    /// <summary>The stage panel is hidden.</summary>
    void OnDisable()
    {
        _state = QuestStageState.kHide;
    }

    /// <summary>Shows that stage of that quest type (0 common, 1 elite); the shard box shows its area.</summary>
    public void SetStage(int stageIdx, int questType)
    {
        _stageIdx = stageIdx;
        _questType = questType;
        _state = gameObject.activeInHierarchy ? QuestStageState.NORMAL : QuestStageState.kHide;
        _shardUI._shardState = (ShardUI.ShardState)stageIdx;
    }

    public int GetStageIdx()
    {
        return _stageIdx;
    }

    void Recv_AdvStart(CPacket packet)
    {
        advStart = packet.GetBsonPacket<S2C_AdvStart>();
    }
}
