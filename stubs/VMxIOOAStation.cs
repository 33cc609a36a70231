// Stand-in for the host's OA station, its connection to the simulated PLC: an in-memory PLC
// process image with an input and an output byte area and the station's job list.
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Siemens.VirtualCommisioning.Utilities.Interfaces;
using Siemens.VirtualPlatform.Middleware.Interfaces;

namespace Siemens.VirtualCommisioning.Utilities
{
    public class VMxIOOAStation : IVMxIOOAStation
    {
        /// <summary>
        /// "PLC.%I3.5" and "PLC.%Q3.5" name one bit, "PLC.%IB12" one whole input byte.
        /// </summary>
        private static readonly Regex _symbolPattern = new Regex(@"^PLC\.%(?:(?<area>[IQ])(?<byte>\d+)\.(?<bit>[0-7])|(?<area>I)B(?<byte>\d+))$");

        private readonly object _lock = new object();
        private readonly Dictionary<string, Identity> _identities = new Dictionary<string, Identity>();
        private readonly Dictionary<char, Dictionary<int, byte>> _areas = new Dictionary<char, Dictionary<int, byte>>
        {
            { 'I', new Dictionary<int, byte>() },
            { 'Q', new Dictionary<int, byte>() }
        };
        private readonly List<uint> _jobs = new List<uint>();

        /// <summary>
        /// The IDs inserted as jobs, oldest first.
        /// </summary>
        public IReadOnlyList<uint> Jobs
        {
            get
            {
                lock (_lock)
                {
                    return _jobs.ToArray();
                }
            }
        }

        public IVCResult<IVMxIOOAElementIdentity> ReadIdentity(string symbolName)
        {
            Match match = _symbolPattern.Match(symbolName ?? string.Empty);
            if (!match.Success || !int.TryParse(match.Groups["byte"].Value, NumberStyles.None, CultureInfo.InvariantCulture, out int byteIndex))
            {
                return new VCResult<IVMxIOOAElementIdentity>();
            }

            lock (_lock)
            {
                if (!_identities.TryGetValue(symbolName, out Identity identity))
                {
                    int bit = match.Groups["bit"].Success ? match.Groups["bit"].Value[0] - '0' : -1;
                    identity = new Identity((uint)_identities.Count + 1, symbolName, match.Groups["area"].Value[0], byteIndex, bit);
                    _identities.Add(symbolName, identity);
                }

                return new VCResult<IVMxIOOAElementIdentity>(identity, true);
            }
        }

        /// <summary>
        /// A bit symbol takes a bool, a byte symbol a byte; anything else is refused.
        /// </summary>
        public bool SetValue<T>(IVMxIOOAElementIdentity identity, T value)
        {
            if (!(identity is Identity known))
            {
                return false;
            }

            lock (_lock)
            {
                Dictionary<int, byte> area = _areas[known.Area];
                area.TryGetValue(known.Byte, out byte current);
                if (known.Bit < 0 && value is byte wholeByte)
                {
                    area[known.Byte] = wholeByte;
                    return true;
                }

                if (known.Bit >= 0 && value is bool bitValue)
                {
                    byte mask = (byte)(1 << known.Bit);
                    area[known.Byte] = bitValue ? (byte)(current | mask) : (byte)(current & ~mask);
                    return true;
                }

                return false;
            }
        }

        public IVCResult<T> GetValue<T>(IVMxIOOAElementIdentity identity)
        {
            if (!(identity is Identity known))
            {
                return new VCResult<T>();
            }

            lock (_lock)
            {
                _areas[known.Area].TryGetValue(known.Byte, out byte current);
                object value = known.Bit < 0 ? (object)current : (current & (1 << known.Bit)) != 0;
                return value is T typed ? new VCResult<T>(typed, true) : new VCResult<T>();
            }
        }

        public bool InsertJob(IVMxIOOAElementIdentity identity)
        {
            if (identity == null)
            {
                return false;
            }

            return InsertJobArray(new[] { identity.ID });
        }

        public bool InsertJobArray(uint[] ids)
        {
            if (ids == null)
            {
                return false;
            }

            lock (_lock)
            {
                _jobs.AddRange(ids);
            }

            return true;
        }

        private sealed class Identity : IVMxIOOAElementIdentity
        {
            public Identity(uint id, string symbolName, char area, int byteIndex, int bit)
            {
                ID = id;
                SymbolName = symbolName;
                Area = area;
                Byte = byteIndex;
                Bit = bit;
            }

            public uint ID { get; }

            public string SymbolName { get; }

            public char Area { get; }

            public int Byte { get; }

            /// <summary>
            /// -1 for a whole byte.
            /// </summary>
            public int Bit { get; }

            public override string ToString()
            {
                return SymbolName;
            }
        }
    }
}
