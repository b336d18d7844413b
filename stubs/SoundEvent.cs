// Stand-in for the sound engine's event: posting plays nothing and only counts the posts.
using System;
using UnityEngine;

namespace SoundEngine
{
    [Serializable]
    public class SoundEvent
    {
        public int PostCount { get; private set; }

        public void Post(GameObject p_gameObject)
        {
            PostCount++;
        }
    }
}
