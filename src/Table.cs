/*
 * Loads a JSON array of T from Resources/Table/<type name> the first time any member is used, and
 * caches it in static fields, one set per T. Load builds the ID and Key lookups and the list, then
 * sets _dataList last, because a non-null _dataList is what marks the table as loaded. Duplicate
 * IDs or keys keep the first row.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace MyTable
{
    /// <summary>
    /// A game table: Resources/Table/&lt;row type name&gt;.json, a JSON array of rows, read once on
    /// first use. Rows are found by their ID or by their Key; a missing row reads as null.
    /// </summary>
    public class Table<T> where T : TableInfo
    {
        static T[] _dataList;
        static List<T> _tableList;
        static Dictionary<int, T> _byId;
        static Dictionary<string, T> _byKey;

        public static T[] DataList { get { Load(); return _dataList; } }

        public static List<T> TableList { get { Load(); return _tableList; } }

        /// <summary>
        /// Goes through DataList, so reading Count also triggers the load.
        /// </summary>
        public static int Count { get { return DataList.Length; } }

        public static T GetProperty(int id)
        {
            Load();
            T row;
            _byId.TryGetValue(id, out row);
            return row;
        }

        public static T GetProperty(string key)
        {
            Load();
            T row = null;
            // A null key finds nothing instead of throwing.
            if (key != null)
                _byKey.TryGetValue(key, out row);
            return row;
        }

        static void Load()
        {
            if (_dataList != null)
                return;

            string path = "Table/" + typeof(T).Name;
            TextAsset asset = Resources.Load<TextAsset>(path);
            if (asset == null)
                throw new System.IO.FileNotFoundException("No table Resources/" + path + ".json");

            // A failed parse throws before any static field changes, so the next access tries the
            // load again.
            T[] rows = JsonMapper.ToObject<T[]>(asset.text);
            Dictionary<int, T> byId = new Dictionary<int, T>();
            Dictionary<string, T> byKey = new Dictionary<string, T>();
            foreach (T row in rows)
            {
                byId.TryAdd(row.ID, row);
                if (row.Key != null)
                    byKey.TryAdd(row.Key, row);
            }

            _tableList = new List<T>(rows);
            _byId = byId;
            _byKey = byKey;
            _dataList = rows;
        }
    }
}
