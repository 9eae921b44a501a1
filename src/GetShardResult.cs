/// <summary>
/// The result of a shard trade, in order from kFail 0.
/// </summary>
public enum GetShardResult
{
    kFail,
    kSuccess,
    kShardLack,
    kGetShardFull,
    kJuwelLack,
    kHeroInvenFull,
    kNoPlayAdv,
}
