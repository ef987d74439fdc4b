/*
 * Steps one temp file through TextDeviceFactory, using the Text stub's Mode values: 55216 closed,
 * 55217 input, 55218 output and 55219 in/out. The test sets Mode before each Open, because Open
 * does nothing on a closed Text. The second argument of Open then picks reading, rewriting or
 * appending, and Close disposes the stream and resets Mode.
 */
using System;
using System.IO;
using Borland.Delphi;
using Xunit;

namespace DicasJS.Tests
{
    public class TextDeviceFactoryTests
    {
        [Fact]
        public void OpenReadsRewritesOrAppendsFromAnOpenModeAndCloseResets()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");
            TextDeviceFactory factory = new TextDeviceFactory();
            Text t = new Text { Filename = file, Mode = 55216 };

            // Mode is still closed, so Open leaves no reader and does not change Mode.
            factory.Open(t, 55217);
            Assert.Null(t.Reader);
            Assert.Equal((ushort)55216, t.Mode);

            t.Mode = 55217;
            factory.Open(t, 55217);
            Assert.Equal("abc", t.Reader.ReadToEnd());
            Assert.Null(t.Writer);
            StreamReader reader = (StreamReader)t.Reader;
            factory.Close(t);
            // Close disposes the reader's underlying stream, so a later read throws.
            Assert.Throws<ObjectDisposedException>(() => reader.BaseStream.ReadByte());
            Assert.Null(t.Reader);
            Assert.Equal((ushort)55216, t.Mode);

            t.Mode = 55217;
            // Opening for output rewrites the file: after Close, "abc" has become "de".
            factory.Open(t, 55218);
            Assert.Null(t.Reader);
            Assert.Equal((ushort)55218, t.Mode);
            t.Writer.Write("de");
            t.Writer.Flush();
            factory.Close(t);
            Assert.Equal("de", File.ReadAllText(file));

            t.Mode = 55218;
            // 55219 appends, so "f" follows the existing "de" and gives "def".
            factory.Open(t, 55219);
            Assert.Equal((ushort)55219, t.Mode);
            t.Writer.Write("f");
            t.Writer.Flush();
            factory.Close(t);
            Assert.Null(t.Writer);
            Assert.Equal("def", File.ReadAllText(file));
            File.Delete(file);
        }
    }
}
