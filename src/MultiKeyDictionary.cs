/*
 * Two-level dictionary that maps a first key to an inner dictionary keyed by the second key.
 */
using System.Collections.Generic;
using UnityEngine;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{

    public Dictionary<T2, T3> this[T1 key]
    {
        // Reading a missing first key adds and returns an empty inner dictionary, so plain lookups
        // grow the outer map.
        get
        {
            if (!ContainsKey(key))
            {
                Add(key, new Dictionary<T2, T3>());
            }

            Dictionary<T2, T3> subDictionary;
            TryGetValue(key, out subDictionary);

            return subDictionary;

        }
    }

    public bool ContainsKey(T1 key1, T2 key2)
    {
        Dictionary<T2, T3> subDictionary;
        TryGetValue(key1, out subDictionary);

        // Unlike the indexer, this check adds nothing for a missing first key.
        if (subDictionary == null)
        {
            return false;
        }
        else
        {
            return subDictionary.ContainsKey(key2);
        }
    }
}
