/*
 * Carries the outcome of a filtered search: the list of matches and a flag saying there were too
 * many results. Both values are fixed by the constructor and can only be read afterwards.
 */
using System;
using System.Collections;

namespace SyvaRex.Server.Data.Core.SearchFilter
{
    [Serializable]
    public class FilterSearchResult
    {
        private readonly IList _Results;
        private readonly bool _TooManyResults;

        public FilterSearchResult(IList results, bool tooManyResults)
        {
            _Results = results;
            _TooManyResults = tooManyResults;
        }

        public IList Results
        {
            get { return _Results; }
        }

        public bool TooManyResults
        {
            get { return _TooManyResults; }
        }
    }
}
