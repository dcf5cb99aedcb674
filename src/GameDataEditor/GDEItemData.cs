// Generated data class for the "Item" schema (paints, wheels and boards).
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One Item entry; isunlcok is its only saved field, written through GDEDataManager under Key
    /// when set.
    /// </summary>
    public class GDEItemData : IGDEData
    {
        public string Key { get; private set; }

        bool _isunlcok;
        public bool isunlcok { get { return _isunlcok; } set { _isunlcok = value; GDEDataManager.SetBool(Key, "isunlcok", value); } }

        int _money;
        public int money { get { return _money; } }

        Color _paintcolor;
        public Color paintcolor { get { return _paintcolor; } }

        string _icon;
        public string icon { get { return _icon; } }

        string _resouce;
        public string resouce { get { return _resouce; } }

        /// <summary>
        /// Key comes first, as the isunlcok setter saves under it.
        /// </summary>
        public void LoadFromDict(string key, Dictionary<string, object> dict)
        {
            Key = key;
            _isunlcok = GDEDataManager.GetBool(key, "isunlcok", dict);
            _money = GDEDataManager.GetInt(key, "money", dict);
            // The colour is read without the key, so only the entry's own value counts.
            _paintcolor = GDEDataManager.GetColor("paintcolor", dict);
            _icon = GDEDataManager.GetString(key, "icon", dict);
            _resouce = GDEDataManager.GetString(key, "resouce", dict);
        }
    }
}
