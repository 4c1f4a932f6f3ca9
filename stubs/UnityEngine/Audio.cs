// Stand-in for Unity's audio mixer snapshots and Timeline's PlayableDirector: state only, no sound
// or playback.
namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        public static AudioMixerSnapshot Current;
        public void TransitionTo(float timeToReach) { Current = this; }
    }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        public bool playing;
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }
}

namespace UnityEngine.Networking
{
    // GameUI imports this namespace and uses nothing of it.
    internal static class Unused { }
}
