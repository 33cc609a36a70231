// Stand-in for the maker's trace library (Siemens.SAF.Libraries.Infrastructure.BTrace): only the
// error level that the viewlet asks for.
namespace Siemens.SAF.Libraries.Infrastructure.BTrace
{
    /// <summary>
    /// A trace level, written by its name.
    /// </summary>
    public class SLBTraceLevel
    {
        public SLBTraceLevel(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString()
        {
            return Name;
        }
    }

    public static class SLBTraceLevelProvider
    {
        public static SLBTraceLevel Err()
        {
            return new SLBTraceLevel("Err");
        }
    }
}
