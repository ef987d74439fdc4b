// Stand-in for the Delphi for .NET runtime (Borland.Delphi.System): the text-file record that
// TextDeviceFactory opens and closes, written from its callers.
namespace Borland.Delphi
{
    using System.IO;

    /// <summary>
    /// Mode is 55216 closed, 55217 input, 55218 output or 55219 in/out.
    /// </summary>
    public class Text
    {
        public ushort Mode;
        public string Filename;
        public TextReader Reader;
        public TextWriter Writer;
    }
}
