/*
 * Composite key of three values, building on the pair key's Key1 and Key2 with a Key3 of its own.
 * Equality compares the keys one by one with object.Equals, the hash folds all three key hashes
 * together, and the text form joins them with commas. Key3 is virtual and stored in a protected
 * field, so derived keys can read it directly.
 */
using System;

namespace SyvaRex.Server.Data.Core.Components
{
    /// <summary>
    /// Three-part key. Equals only matches another TripleIdComponent, not a plain PairIdComponent.
    /// </summary>
    [Serializable]
    public class TripleIdComponent : PairIdComponent
    {
        public const string Key3Property = "Key3";

        protected object _Key3;

        public TripleIdComponent()
        {}

        public virtual object Key3
        {
            get { return _Key3; }
            set { _Key3 = value; }
        }

        public override bool Equals(object obj)
        {
            // The same reference returns true at once, without comparing any keys.
            if (this == obj)
                return true;
            TripleIdComponent tripleIdComponent = obj as TripleIdComponent;
            if (tripleIdComponent == null)
                return false;
            // object.Equals counts two null keys as equal, so null keys are accepted here even
            // though GetHashCode throws on them.
            if (!object.Equals(this._Key1, tripleIdComponent._Key1))
                return false;
            if (!object.Equals(this._Key2, tripleIdComponent._Key2))
                return false;
            if (!object.Equals(this._Key3, tripleIdComponent._Key3))
                return false;
            return true;
        }

        /// <summary>
        /// All three keys must be non-null. Example: key hashes 1, 2 and 3 give (29*1+2)*29+3 =
        /// 902.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 0;
            result = 29 * result + this._Key1.GetHashCode();
            result = 29 * result + this._Key2.GetHashCode();
            result = 29 * result + this._Key3.GetHashCode();
            return result;
        }

        public override string ToString()
        {
            // A null key adds nothing between its commas, so keys 1, null and 3 give "1,,3".
            return this._Key1 + "," + this._Key2 + "," + this._Key3;
        }
    }
}
