// Stand-in for the Unity engine: CustomYieldInstruction, which a coroutine waits on until keepWaiting turns false.
namespace UnityEngine
{
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }
}
