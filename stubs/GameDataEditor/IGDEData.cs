// Stands in for Game Data Editor's interface of the generated data classes.
using System.Collections.Generic;

namespace GameDataEditor
{
    public interface IGDEData
    {
        void LoadFromDict(string key, Dictionary<string, object> dict);
    }
}
