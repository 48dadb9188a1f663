/*
 * Keeps asset entries in a list that runs parallel to a sorted list of their assetKey strings, so
 * lookups can binary-search the keys. Add inserts each entry at its sorted position, after any
 * entries that have an equal key. Deserialize rebuilds the lists from ids mapped through a
 * dictionary and trusts the stream's order to be sorted. Serialize writes the count and then each
 * entry's id. Get normalizes the path and type through AssetEntry, finds the run of keys that
 * start with the normalized key, and scores those candidates to pick one.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace BridaFen.ABLib.Internal {
public class AssetEntryIndex {
    /// <summary>
    /// _index[i] is always _entries[i].assetKey; every change must keep both lists the same length
    /// and order.
    /// </summary>
    private readonly List<string> _index;
    private readonly IList<AssetEntry> _entries;

    public bool verbose;

    public AssetEntryIndex() {
        this._index = new List<string>();
        this._entries = new List<AssetEntry>();
    }

    private AssetEntryIndex(string[] index, AssetEntry[] entries) {
        this._index = new List<string>(index);
        this._entries = new List<AssetEntry>(entries);
    }

    public IEnumerable<AssetEntry> Entries {
        get {
            return _entries;
        }
    }

    public static AssetEntryIndex Deserialize(
    IDictionary<int, AssetEntry> map,
    BinaryReader reader) {
        var count = reader.ReadInt32();
        var entries = new AssetEntry[count];
        for (int i = 0; i < count; i++) {
            // The lookup throws KeyNotFoundException if an id in the stream has no entry in the
            // map.
            entries[i] = map[reader.ReadInt32()];
        }
        var index = new string[count];
        for (int i = 0; i < count; i++) {
            index[i] = entries[i].assetKey;
        }
        return new AssetEntryIndex(index, entries);
    }

    public void Serialize(IDictionary<AssetEntry, int> map, BinaryWriter writer) {
        // IMPORTATNT: it is assumed that this index
        // is already sorted and will be deserialized.
        writer.Write(_entries.Count);
        foreach (var entry in _entries) {
            writer.Write(map[entry]);
        }
    }

    public void Add(AssetEntry entry) {
        var key = entry.assetKey;
        // A miss returns the complement of the insertion point, which the next step turns back
        // into an index.
        var insert = _index.BinarySearch(key);
        var exact = insert >= 0;
        if (!exact) {
            insert = ~insert;
        }
        if (exact) {
            // On an exact hit BinarySearch may land on any of several equal keys, so this walks
            // past them all and the new entry goes after existing duplicates.
            for (; insert < _index.Count; insert++) {
                if (!_index[insert].Equals(key)) {
                    break;
                }
            }
        }
        _entries.Insert(insert, entry);
        _index.Insert(insert, key);
    }
    
    public AssetEntry Get<T>(string assetPath) {
        return Get(assetPath, typeof(T));
    }
        
    public AssetEntry Get(string assetPath, Type type) {
        // The type's FullName is the string compared against each entry's assetType.
        return Get(assetPath, type.FullName);
    }

    /// <summary>
    /// Returns false when the index key does not start with the search key. Otherwise the score is
    /// 1, plus 1 if the entry path ends with the requested path and 1 more if the paths are equal,
    /// plus 1 if the file names without extensions match, plus 1 if the types match. For example,
    /// entry "a/b/c.png" requested as "b/c.png" with the same type scores 1+1+0+1+1 = 4.
    /// </summary>
    private static bool GetEntryMatchScore(
    string matchIndex,
    AssetEntry matchEntry,
    string entryKey,
    string assetPath,
    string assetType,
    out int score) {
        score = 0;
        if (!matchIndex.StartsWith(entryKey)) {
            return false;
        }
        ++score;
        if (matchEntry.assetPath.EndsWith(assetPath)) {
            ++score;
            if (matchEntry.assetPath.Equals(assetPath)) {
                ++score;
            }
        }
        var matchAssetName = System.IO.Path.GetFileNameWithoutExtension(matchEntry.assetPath);
        var assetName = System.IO.Path.GetFileNameWithoutExtension(assetPath);
        if (matchAssetName == assetName) {
            ++score;
        }
        if (matchEntry.assetType.Equals(assetType)) {
            ++score;
        }
        return true;
    }

    public AssetEntry Get(string assetPath, string type) {
        var normalizedAssetPath = AssetEntry.NormalizeAssetPath(assetPath);
        var normalizedAssetType = AssetEntry.NormalizeAssetType(type);
        var normalizedIndexKey = AssetEntry.ConvertNormalizedAssetPathToIndexKey(normalizedAssetPath);
        
        // The search uses the index form of the normalized path, so that keys sharing it as a
        // prefix sort from this point onward.
        var left = _index.BinarySearch(normalizedIndexKey);
        var exactOrLower = left >= 0;

        if (!exactOrLower) {
            left = ~left;
        }
        // An exact hit may be in the middle of a run of equal keys, so this steps back to the
        // first key in the run that starts with the search key.
        for (; left > 0; left--) {
            if (!_index[left - 1].StartsWith(normalizedIndexKey)) {
                break;
            }
        }

        int maxScore = 0;
        // Scans forward through the run of matching keys and stops at the first key that no longer
        // starts with the search key.
        for (int index = left; index < _index.Count; index++) {
            var matchIndex = _index[index];
            var matchEntry = _entries[index];
            
            int matchScore;
            if (!GetEntryMatchScore(matchIndex, matchEntry,
                normalizedIndexKey,
                normalizedAssetPath,
                normalizedAssetType,
                out matchScore)) {
                break;
            }
            // early quit as current match is always higher or equal to the next scored ones
            if (matchScore < maxScore) {
                break;
            }
            // choose the last entry if it is a match
            if (index >= _entries.Count - 1) {
                if (matchScore > maxScore) {
                    return matchEntry;
                }
                break;
            }

            var nextIndex = _index[index + 1];
            var nextEntry = _entries[index + 1];
            int nextScore;
            if (!GetEntryMatchScore(nextIndex, nextEntry,
                normalizedIndexKey,
                normalizedAssetPath,
                normalizedAssetType,
                out nextScore)) {
                // choose this match if no more match follows
                if (matchScore > maxScore) {
                    return matchEntry;
                }
                break;
            }

            // return the first entry if the score does not increase
            if (matchScore > nextScore) {
                return matchEntry;
            }
            // The loop goes on only while the next score is not lower. With scores [2,3,1], index
            // 0 sets maxScore to 2, and index 1 then returns its entry, since 3 > 1.
            maxScore = matchScore;
        }

        // Reached when no key starts with the search key, or when the scan ends without returning
        // a candidate.
        return null;
    }
};
}
