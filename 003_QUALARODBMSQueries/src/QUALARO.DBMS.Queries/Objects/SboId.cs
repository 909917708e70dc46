/*
 * Identifies an SAP object by its type and key strings, and drops trailing null or empty keys when
 * built, so ids built with or without them compare, hash and print alike. Equality and hashing go
 * by the type and the key sequence. Keys falls back to an empty array for a default struct, so
 * default(SboId) equals Inbox.
 */
using System;
using System.Linq;
using QUALARO.Globals.SAP.Enumerations;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// Identifies an SAP Business One object by its object type and primary key values.
    /// </summary>
    public readonly struct SboId : IEquatable<SboId>
    {
        /// <summary>
        /// The id of documents in the inbox, linked to no SAP object.
        /// </summary>
        public static readonly SboId Inbox = new SboId(default(QualaroObjTypes));

        /// <summary>
        /// One shared empty array, so ids without keys allocate none and Keys is never null.
        /// </summary>
        private static readonly string[] NoKeys = new string[0];
        private readonly string[] _keys;

        public SboId(QualaroObjTypes objType, params string[] keys)
        {
            ObjType = objType;
            // trailing empty keys are no keys
            int count = keys?.Length ?? 0;
            // Only trailing empties are dropped: (t, "5", "", null) keeps ["5"], while (t, "",
            // "3") keeps both keys.
            while (count > 0 && string.IsNullOrEmpty(keys[count - 1]))
            {
                count--;
            }
            _keys = count == 0 ? NoKeys : keys.Take(count).ToArray();
        }

        public SboId(QualaroObjTypes objType, int docEntry)
            : this(objType, docEntry.ToString())
        {
        }

        public QualaroObjTypes ObjType { get; }

        /// <summary>
        /// The primary key values, without trailing missing ones.
        /// </summary>
        public string[] Keys => _keys ?? NoKeys;

        public int KeyCount => Keys.Length;

        public string Key1 => KeyCount > 0 ? Keys[0] : null;

        public string Key2 => KeyCount > 1 ? Keys[1] : null;

        /// <summary>
        /// Key2 can be empty when a later key exists: for keys ("1", "", "3") Key2 is "" and this
        /// returns false.
        /// </summary>
        public bool HasSecondKey() => !string.IsNullOrEmpty(Key2);

        public void Deconstruct(out QualaroObjTypes objType, out string key1, out string key2)
        {
            objType = ObjType;
            key1 = Key1;
            key2 = Key2;
        }

        public static implicit operator SboId((QualaroObjTypes ObjType, string Key1) id) => new SboId(id.ObjType, id.Key1);

        public bool Equals(SboId other) => ObjType == other.ObjType && Keys.SequenceEqual(other.Keys);

        public override bool Equals(object obj) => obj is SboId other && Equals(other);

        public override int GetHashCode()
        {
            int hash = ObjType.GetHashCode();
            foreach (string key in Keys)
            {
                // Each step multiplies by 31 before adding, so key order matters: ("1", "2") and
                // ("2", "1") usually hash differently.
                hash = hash * 31 + (key?.GetHashCode() ?? 0);
            }
            return hash;
        }

        public static bool operator ==(SboId left, SboId right) => left.Equals(right);

        public static bool operator !=(SboId left, SboId right) => !left.Equals(right);

        public override string ToString() => $"{ObjType} ({string.Join(", ", Keys)})";
    }
}
