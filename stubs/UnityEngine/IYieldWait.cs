// Stand-in for the Unity engine: something a coroutine can wait on until keepWaiting turns false.
namespace UnityEngine
{
    public interface IYieldWait
    {
        bool keepWaiting { get; }
    }
}
