// Stand-in for Unity's UnityEngine, the host engine that loads the actions: not Unity itself, only
// what the actions in src/ and the example call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject
    {
        // The legacy Animation component; null when the object has none.
        public Animation animation;
    }

    public class Animation : IEnumerable
    {
        private readonly List<AnimationState> states = new List<AnimationState>();

        // The host gives the component its states by name; they are enumerated in this order.
        public Animation(IEnumerable<string> names)
        {
            foreach (string name in names)
            {
                states.Add(new AnimationState { name = name });
            }
        }

        public IEnumerator GetEnumerator()
        {
            return states.GetEnumerator();
        }
    }

    public class AnimationState
    {
        public string name;
    }
}
