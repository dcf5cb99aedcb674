// Generated data class for the "UserData" schema.
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// All four fields have setters that update the cached value and then save it under Key, so
    /// changes outlive this instance.
    /// </summary>
    public class GDEUserDataData : IGDEData
    {
        public string Key { get; private set; }

        int _money;
        /// <summary>
        /// There is no range check: any int, negative included, is kept and saved.
        /// </summary>
        public int money { get { return _money; } set { _money = value; GDEDataManager.SetInt(Key, "money", value); } }

        string _nowcar;
        public string nowcar { get { return _nowcar; } set { _nowcar = value; GDEDataManager.SetString(Key, "nowcar", value); } }

        string _nowScene;
        public string nowScene { get { return _nowScene; } set { _nowScene = value; GDEDataManager.SetString(Key, "nowScene", value); } }

        int _nowlevel;
        public int nowlevel { get { return _nowlevel; } set { _nowlevel = value; GDEDataManager.SetInt(Key, "nowlevel", value); } }

        /// <summary>
        /// Key comes first because every setter saves under it.
        /// </summary>
        public void LoadFromDict(string key, Dictionary<string, object> dict)
        {
            Key = key;
            _money = GDEDataManager.GetInt(key, "money", dict);
            _nowcar = GDEDataManager.GetString(key, "nowcar", dict);
            _nowScene = GDEDataManager.GetString(key, "nowScene", dict);
            _nowlevel = GDEDataManager.GetInt(key, "nowlevel", dict);
        }
    }
}
