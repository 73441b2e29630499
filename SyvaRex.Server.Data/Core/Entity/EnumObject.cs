/*
 * Named entity that sorts by its Name.
 */
using System;

namespace SyvaRex.Server.Data.Core.Entity
{
    public class EnumObject : GenericBaseEntity,IComparable
    {
        private String mName;
        public String Name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// Uses string.CompareTo, which is culture-sensitive; any non-EnumObject argument, null
        /// included, compares as equal, while a null Name on this object throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is EnumObject)
            {
                EnumObject enumObj = (EnumObject)obj;
                return this.Name.CompareTo(enumObj.Name);
            
            }
            return 0;
        }
    }
}
