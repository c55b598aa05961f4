/*
 * Lookup tables keyed by more than one key. The two-parameter form nests one dictionary per first
 * key. The one-parameter form stores a tree of object dictionaries that is walked by a key path.
 */
using System.Collections.Generic;

public class DupKeyIndex<K, T>
{
    private Dictionary<K, Dictionary<K, T>> Indexed = new Dictionary<K, Dictionary<K, T>>();

    public bool isIndexed { get; private set; }

    public void Add(K k1, K k2, T v1)
    {
        // The inner dictionary is created on first use of k1, and a repeated (k1, k2) pair
        // overwrites the stored value.
        if (!Indexed.ContainsKey(k1)) Indexed[k1] = new Dictionary<K, T>();
        Indexed[k1][k2] = v1;
        isIndexed = true;
    }

    public Dictionary<K, T> this[K index]
    {
        get
        {
            // An unknown first key gives null instead of throwing.
            if (Indexed.ContainsKey(index)) return Indexed[index];
            return null;
        }
    }

    public bool HasKey(K k1)
    {
        return Indexed.ContainsKey(k1);
    }
}

public class DupKeyIndex<T>
{
    private Dictionary<object, object> Indexed = new Dictionary<object, object>();

    public bool isIndexed { get; private set; }

    /// <summary>
    /// Keys form a path: each key but the last selects a nested dictionary, and the last selects
    /// the stored value.
    /// </summary>
    public T this[params object[] key]
    {
        get
        {
            var len = key.Length;  // 从k1开始取值比较
            T ret = default(T);
            var tt = Indexed;
            for (var i = 0; i < len; i++)
            {
                if (tt.ContainsKey(key[i]))
                {
                    if (i == len - 1)  // 最后一个key不能dictionary
                        return (T)tt[key[i]];
                    else
                        tt = tt[key[i]] as Dictionary<object, object>;
                }
                else
                {
                    // A key missing at any level yields default(T).
                    return default(T);
                }
            }
            return ret;
        }
        set
        {
            var len = key.Length;
            Dictionary<object, object> tmpd = Indexed;
            for (int i = 0; i < len; i++)
            {
                // Example: setting [a, b] on an empty index adds the dictionary {b: value} under
                // a; missing levels are created on the way down.
                if (i == len - 1)
                    tmpd[key[i]] = value;
                else if (tmpd.ContainsKey(key[i]))
                    tmpd = tmpd[key[i]] as Dictionary<object, object>;
                else if (!tmpd.ContainsKey(key[i]))
                {
                    var next = new Dictionary<object, object>();
                    tmpd[key[i]] = next;
                    tmpd = next;
                }

            }
        }
    }
}
