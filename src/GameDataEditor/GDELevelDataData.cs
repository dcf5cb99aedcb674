// Generated data class for the "LevelData" schema (keys level1, level2, ...).
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// One LevelData entry, read-only: with no setters, its stars and unlock state change here only
    /// by loading again.
    /// </summary>
    public class GDELevelDataData : IGDEData
    {
        public string Key { get; private set; }

        string _belongscene;
        public string belongscene { get { return _belongscene; } }

        int _nowStars;
        public int nowStars { get { return _nowStars; } }

        bool _isunlcok;
        public bool isunlcok { get { return _isunlcok; } }

        public void LoadFromDict(string key, Dictionary<string, object> dict)
        {
            // Key is kept so callers can tell which entry this is; nothing in this class writes
            // under it.
            Key = key;
            _belongscene = GDEDataManager.GetString(key, "belongscene", dict);
            _nowStars = GDEDataManager.GetInt(key, "nowStars", dict);
            _isunlcok = GDEDataManager.GetBool(key, "isunlcok", dict);
        }
    }
}
