// Stand-in for the Utage novel engine's graphic layer manager (a component; draws nothing).
using UnityEngine;

namespace Utage
{
    public class AdvGraphicManager : MonoBehaviour
    {
    }
}
