// Generated data class for the "Car" schema.
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// One Car entry; only isunlcok, nowLevel, nowpaint and nowwheel have setters, and each one
    /// updates its cached field first and then saves the value through GDEDataManager under this
    /// entry's Key.
    /// </summary>
    public class GDECarData : IGDEData
    {
        public string Key { get; private set; }

        bool _isunlcok;
        public bool isunlcok { get { return _isunlcok; } set { _isunlcok = value; GDEDataManager.SetBool(Key, "isunlcok", value); } }

        int _nowLevel;
        public int nowLevel { get { return _nowLevel; } set { _nowLevel = value; GDEDataManager.SetInt(Key, "nowLevel", value); } }

        GDEItemData _nowpaint;
        /// <summary>
        /// value must not be null, since its Key is what gets saved.
        /// </summary>
        public GDEItemData nowpaint { get { return _nowpaint; } set { _nowpaint = value; GDEDataManager.SetString(Key, "nowpaint", value.Key); } }

        GDEItemData _nowwheel;
        public GDEItemData nowwheel { get { return _nowwheel; } set { _nowwheel = value; GDEDataManager.SetString(Key, "nowwheel", value.Key); } }

        List<GDEItemData> _paint_list;
        /// <summary>
        /// The lists are filled by LoadFromDict and handed out as the same objects; changes made to
        /// them are not saved.
        /// </summary>
        public List<GDEItemData> paint_list { get { return _paint_list; } }

        List<GDEItemData> _wheel_list;
        public List<GDEItemData> wheel_list { get { return _wheel_list; } }

        List<GDEItemData> _borad_list;
        public List<GDEItemData> borad_list { get { return _borad_list; } }

        /// <summary>
        /// From here on the fields have getters only, so their values change only when LoadFromDict
        /// runs again.
        /// </summary>
        int _money;
        public int money { get { return _money; } }

        int _upDateMoney;
        public int upDateMoney { get { return _upDateMoney; } }

        float _speed;
        public float speed { get { return _speed; } }

        float _speedAdd;
        public float speedAdd { get { return _speedAdd; } }

        float _handl;
        public float handl { get { return _handl; } }

        float _handlAdd;
        public float handlAdd { get { return _handlAdd; } }

        string _toshow;
        public string toshow { get { return _toshow; } }

        string _carname;
        public string carname { get { return _carname; } }

        string _buycarneedrealmoney;
        public string buycarneedrealmoney { get { return _buycarneedrealmoney; } }

        string _buycarkeykey;
        public string buycarkeykey { get { return _buycarkeykey; } }

        string _fullUpdatekey;
        public string fullUpdatekey { get { return _fullUpdatekey; } }

        /// <summary>
        /// Key is set first because every setter saves under it; an instance that was never loaded
        /// has a null Key.
        /// </summary>
        public void LoadFromDict(string key, Dictionary<string, object> dict)
        {
            Key = key;
            _isunlcok = GDEDataManager.GetBool(key, "isunlcok", dict);
            _nowLevel = GDEDataManager.GetInt(key, "nowLevel", dict);
            // The field holds another entry's key, which is resolved here to a GDEItemData.
            _nowpaint = GDEDataManager.GetCustom<GDEItemData>(key, "nowpaint", dict);
            _nowwheel = GDEDataManager.GetCustom<GDEItemData>(key, "nowwheel", dict);
            // The lists are read without this car's key, so nothing saved under that key is
            // consulted for them.
            _paint_list = GDEDataManager.GetList<GDEItemData>("paint_list", dict);
            _wheel_list = GDEDataManager.GetList<GDEItemData>("wheel_list", dict);
            _borad_list = GDEDataManager.GetList<GDEItemData>("borad_list", dict);
            _money = GDEDataManager.GetInt(key, "money", dict);
            _upDateMoney = GDEDataManager.GetInt(key, "upDateMoney", dict);
            _speed = GDEDataManager.GetFloat(key, "speed", dict);
            _speedAdd = GDEDataManager.GetFloat(key, "speedAdd", dict);
            _handl = GDEDataManager.GetFloat(key, "handl", dict);
            _handlAdd = GDEDataManager.GetFloat(key, "handlAdd", dict);
            _toshow = GDEDataManager.GetString(key, "toshow", dict);
            _carname = GDEDataManager.GetString(key, "carname", dict);
            _buycarneedrealmoney = GDEDataManager.GetString(key, "buycarneedrealmoney", dict);
            _buycarkeykey = GDEDataManager.GetString(key, "buycarkeykey", dict);
            _fullUpdatekey = GDEDataManager.GetString(key, "fullUpdatekey", dict);
        }
    }
}
