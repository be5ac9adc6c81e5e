// Stand-in for the engine's YieldInstruction (not the real engine): base of what a coroutine may wait for.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
