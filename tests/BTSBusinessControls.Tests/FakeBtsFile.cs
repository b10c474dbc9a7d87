using System.Collections.Generic;
using Common;
using Common.Nda;

namespace BTSBusinessControls.Tests
{
    /// <summary>
    /// An opened data file as the export dialog's caller hands it in: the aux types it has data for.
    /// </summary>
    public class FakeBtsFile : IBTSFile
    {
        private readonly bool _is9s;
        private readonly HashSet<Unit.type> _auxTypes;

        public FakeBtsFile(bool is9s, params Unit.type[] auxTypes)
        {
            _is9s = is9s;
            _auxTypes = new HashSet<Unit.type>(auxTypes);
        }

        public bool Is9s()
        {
            return _is9s;
        }

        public bool HasCustomAuxType(Unit.type type)
        {
            return _auxTypes.Contains(type);
        }
    }
}
