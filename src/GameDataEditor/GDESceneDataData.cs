// Generated data class for the "SceneData" schema (the maps).
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// One SceneData entry; isunlcok is the only field with a setter, which updates the cached
    /// value and saves it under Key, while the other eleven fields are read-only copies taken at
    /// load.
    /// </summary>
    public class GDESceneDataData : IGDEData
    {
        public string Key { get; private set; }

        bool _isunlcok;
        public bool isunlcok { get { return _isunlcok; } set { _isunlcok = value; GDEDataManager.SetBool(Key, "isunlcok", value); } }

        string _viewImage;
        public string viewImage { get { return _viewImage; } }

        int _money;
        public int money { get { return _money; } }

        string _usd;
        public string usd { get { return _usd; } }

        string _sceneShowName;
        public string sceneShowName { get { return _sceneShowName; } }

        string _paykey;
        public string paykey { get { return _paykey; } }

        string _info;
        public string info { get { return _info; } }

        string _viewId;
        public string viewId { get { return _viewId; } }

        int _itemSkin;
        public int itemSkin { get { return _itemSkin; } }

        string _roadTexture;
        public string roadTexture { get { return _roadTexture; } }

        string _bottomTexture;
        public string bottomTexture { get { return _bottomTexture; } }

        float _light;
        public float light { get { return _light; } }

        /// <summary>
        /// Key is assigned before any field is read, since the isunlcok setter saves under it and
        /// the getters are given it.
        /// </summary>
        public void LoadFromDict(string key, Dictionary<string, object> dict)
        {
            Key = key;
            // Every field goes through a getter that takes the key, so each can pick up a value
            // saved under this entry even where this class has no setter.
            _isunlcok = GDEDataManager.GetBool(key, "isunlcok", dict);
            _viewImage = GDEDataManager.GetString(key, "viewImage", dict);
            _money = GDEDataManager.GetInt(key, "money", dict);
            _usd = GDEDataManager.GetString(key, "usd", dict);
            _sceneShowName = GDEDataManager.GetString(key, "sceneShowName", dict);
            _paykey = GDEDataManager.GetString(key, "paykey", dict);
            _info = GDEDataManager.GetString(key, "info", dict);
            _viewId = GDEDataManager.GetString(key, "viewId", dict);
            _itemSkin = GDEDataManager.GetInt(key, "itemSkin", dict);
            _roadTexture = GDEDataManager.GetString(key, "roadTexture", dict);
            _bottomTexture = GDEDataManager.GetString(key, "bottomTexture", dict);
            _light = GDEDataManager.GetFloat(key, "light", dict);
        }
    }
}
