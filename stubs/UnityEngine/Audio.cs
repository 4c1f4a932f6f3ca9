// Stand-in for Unity's audio mixer snapshots and Timeline's PlayableDirector: they do nothing, as
// nothing is heard or played here.
namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        public void TransitionTo(float timeToReach) { }
    }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        public void Stop() { }
    }
}

namespace UnityEngine.Networking
{
    // GameUI imports this namespace and uses nothing of it.
    internal static class Unused { }
}
