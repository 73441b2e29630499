/*
 * Four-part identifier built on TripleIdComponent, adding a fourth key that takes part in
 * equality, hashing and text output.
 */
using System;

namespace SyvaRex.Server.Data.Core.Components
{
    [Serializable]
    public class QuadIdComponent : TripleIdComponent, IEquatable<QuadIdComponent>
    {
        public const String Key4Property = "Key4";

        protected object _Key4;

        public QuadIdComponent()
            : base()
        { }


        public object Key4
        {
            get { return _Key4; }
            set { _Key4 = value; }
        }

        #region IEquatable<QuadIdComponent> Members

        /// <summary>
        /// Compares all four keys with object.Equals, so nulls match nulls; _Key1 to _Key3 come
        /// from the base class.
        /// </summary>
        public bool Equals(QuadIdComponent quadIdComponent)
        {
            if (quadIdComponent == null)
                return false;

            if (!Object.Equals(this._Key1, quadIdComponent._Key1))
                return false;
            if (!Object.Equals(this._Key2, quadIdComponent._Key2))
                return false;
            if (!Object.Equals(this._Key3, quadIdComponent._Key3))
                return false;
            if (!Object.Equals(this._Key4, quadIdComponent._Key4))
                return false;

            return true;
        }

        #endregion

        /// <summary>
        /// Any object that is not a QuadIdComponent becomes null through the as cast and so
        /// compares unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;

            return Equals(obj as QuadIdComponent);
        }

        public override int GetHashCode()
        {
            int result = 0;
            // Keys hashing to h1, h2, h3, h4 give ((h1*29+h2)*29+h3)*29+h4, so key order matters;
            // overflow wraps in the default unchecked context, and a null key throws.
            result = 29 * result + _Key1.GetHashCode();
            result = 29 * result + _Key2.GetHashCode();
            result = 29 * result + _Key3.GetHashCode();
            result = 29 * result + _Key4.GetHashCode();

            return result;
        }

        public override string ToString()
        {
            return _Key1 + "," + _Key2 + "," + _Key3 + "," + _Key4;
        }
    }
}
