// Stand-in for the maker's tracer (Siemens.VirtualCommisioning.Utilities.VCTracer): writes each
// message with its level to System.Diagnostics.Trace.
using System.Diagnostics;
using System.Globalization;

namespace Siemens.VirtualCommisioning.Utilities
{
    public static class VCTracer
    {
        /// <summary>
        /// Writes the message as it is; the arguments follow it.
        /// </summary>
        public static void Trace(object level, string message, params object[] args)
        {
            string text = args == null || args.Length == 0 ? message : message + " " + string.Join(", ", args);
            System.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0}] {1}", level, text));
        }

        /// <summary>
        /// Writes the composite format filled with the arguments.
        /// </summary>
        public static void Text(object level, string format, params object[] args)
        {
            Trace(level, string.Format(CultureInfo.InvariantCulture, format, args));
        }
    }
}
