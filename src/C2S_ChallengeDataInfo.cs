/// <summary>
/// Asks for the challenge counts (PacketType.challenge_datainfo). It has no fields.
/// </summary>
public class C2S_ChallengeDataInfo
{

}
