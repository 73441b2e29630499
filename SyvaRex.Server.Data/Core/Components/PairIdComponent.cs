/*
 * Two-part identifier whose equality and hash depend on both key values rather than on the object
 * reference.
 */
using System;

namespace SyvaRex.Server.Data.Core.Components
{
    [Serializable]
    public class PairIdComponent
    {
        public const string Key1Property = "Key1";
        public const string Key2Property = "Key2";

        protected object _Key1;
        protected object _Key2;

        public PairIdComponent()
        {}

        public PairIdComponent(object key1, object key2)
        {
            _Key1 = key1;
            _Key2 = key2;
        }

        public virtual object Key1
        {
            get { return _Key1; }
            set { _Key1 = value; }
        }

        public virtual object Key2
        {
            get { return _Key2; }
            set { _Key2 = value; }
        }

        public override int GetHashCode()
        {
            // XOR ignores order, so (1, 2) and (2, 1) share a hash but are not Equal; a null key
            // throws NullReferenceException here, although Equals accepts nulls.
            return this._Key1.GetHashCode() ^ this._Key2.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            PairIdComponent pairIdComponent = obj as PairIdComponent;
            if (pairIdComponent == null)
                return false;
            // object.Equals treats two null keys as equal and otherwise calls the key's own
            // Equals.
            if (!object.Equals(this._Key1, pairIdComponent._Key1))
                return false;
            if (!object.Equals(this._Key2, pairIdComponent._Key2))
                return false;
            return true;
        }

        public override string ToString() {
            // A null key concatenates as empty text, so (5, null) prints as "5,".
            return this._Key1 + "," + this._Key2;
        }
    }
}
