// Stand-in for the maker's trace library (Siemens.SAF.Libraries.Infrastructure.BTrace): only the
// error level that the viewlet asks for.
namespace Siemens.SAF.Libraries.Infrastructure.BTrace
{
    /// <summary>
    /// A trace level with the place in the source that asked for it, if any.
    /// </summary>
    public class SLBTraceLevel
    {
        public SLBTraceLevel(string name, string file, int line)
        {
            Name = name;
            File = file;
            Line = line;
        }

        public string Name { get; }

        public string File { get; }

        public int Line { get; }

        public override string ToString()
        {
            return File == null ? Name : string.Format("{0} ({1}:{2})", Name, File, Line);
        }
    }

    public static class SLBTraceLevelProvider
    {
        public static SLBTraceLevel Err()
        {
            return new SLBTraceLevel("Err", null, 0);
        }

        public static SLBTraceLevel Err(string file, int line)
        {
            return new SLBTraceLevel("Err", file, line);
        }
    }
}
