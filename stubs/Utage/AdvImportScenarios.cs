// Stand-in for the Utage novel engine's imported-scenario asset (loaded from an asset bundle; its contents are not read).
using UnityEngine;

namespace Utage
{
    public class AdvImportScenarios : ScriptableObject
    {
    }
}
