// Stand-in for the Utage novel engine's player settings component: keeps the volumes and the skip flag.
using UnityEngine;

namespace Utage
{
    public class AdvConfig : MonoBehaviour
    {
        public float BgmVolume = 1f;
        public float SeVolume = 1f;
        public float AmbienceVolume = 1f;
        public float VoiceVolume = 1f;
        public bool IsSkip;
    }
}
