// Stand-in for the Delphi for .NET runtime (Borland.Delphi.System): the runtime unit that every
// unit initializes first, written from its callers.
namespace Borland.Delphi.Units
{
    public sealed class System
    {
        /// <summary>
        /// The encoding that text files are read with.
        /// </summary>
        public static global::System.Text.Encoding AnsiEncoding = global::System.Text.Encoding.Default;
    }
}
