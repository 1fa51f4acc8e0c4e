// Stand-in for the Utage novel engine's data manager: keeps the imported scenario assets; their contents are not read, so it knows no labels.
using System.Collections.Generic;

namespace Utage
{
    public class AdvDataManager
    {
        public readonly List<AdvImportScenarios> Scenarios = new List<AdvImportScenarios>();

        public object FindScenarioLabelData(string label)
        {
            return null;
        }
    }
}
