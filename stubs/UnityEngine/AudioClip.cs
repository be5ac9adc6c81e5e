// Stand-in for the engine's AudioClip (not the real engine): a sound asset with only a name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
