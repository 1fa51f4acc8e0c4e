// Stand-in for the Utage novel engine's AdvEngine: keeps the scenarios it is booted with; no scenario is played, a jump to a label ends at once.
using System.Collections.Generic;
using UnityEngine;

namespace Utage
{
    public class AdvEngine : MonoBehaviour
    {
        [SerializeField] AdvGraphicManager graphicManager = null;

        public readonly AdvDataManager DataManager = new AdvDataManager();
        public readonly List<string> JumpedLabels = new List<string>();

        public AdvGraphicManager GraphicManager { get { return graphicManager; } }

        public AdvConfig Config { get { return GetComponent<AdvConfig>(); } }

        public bool IsEndScenario { get { return true; } }

        public void BootFromExportData(AdvImportScenarios scenarios, string resourceDir)
        {
            DataManager.Scenarios.Add(scenarios);
        }

        public void JumpScenario(string label)
        {
            JumpedLabels.Add(label);
        }
    }
}
