// Stand-in for Unity's RuntimeAnimatorController: an animator controller asset (its states are not here).
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        protected RuntimeAnimatorController() { }
    }
}
