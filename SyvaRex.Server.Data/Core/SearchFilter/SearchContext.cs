/*
 * Bundles the parameters of one search into an EventArgs so it can travel through event handlers.
 * These are the text, where it must occur in a value, the operator and the reflected properties to
 * search.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SyvaRex.Server.Data.Core.SearchFilter
{
    [Serializable]
    public class SearchContext : EventArgs
    {
        private string _SearchString;
        private SearchStringLocation _SearchStringLocation;
        private SearchOperator _Operator;
        /// <summary>
        /// The empty list lasts only until the sole constructor replaces it with the caller's list,
        /// which may be null; the list is shared, not copied, so the caller's later changes show
        /// here.
        /// </summary>
        private IList<PropertyInfo> _Properties = new List<PropertyInfo>();

        public SearchContext(
            string searchString
            , SearchStringLocation searchStringLocation
            , SearchOperator @operator
            , IList<PropertyInfo> properties)
        {
            _SearchString = searchString;
            _SearchStringLocation = searchStringLocation;
            _Operator = @operator;
            _Properties = properties;
        }

        public string SearchString
        {
            get { return _SearchString; }
            set { _SearchString = value; }
        }

        public SearchOperator SearchOperator
        {
            get { return _Operator; }
            set { _Operator = value; }
        }

        public IList<PropertyInfo> Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }

        public SearchStringLocation SearchStringLocation
        {
            get { return _SearchStringLocation; }
            set { _SearchStringLocation = value; }
        }
    }
}
