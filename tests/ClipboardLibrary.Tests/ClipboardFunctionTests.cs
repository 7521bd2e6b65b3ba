/*
 * These xUnit tests check ClipboardFunction in two areas: reading text and file-drop lists from
 * the Windows clipboard, and copying files from a source folder into a target. xUnit builds a
 * fresh instance for each test. The constructor creates a private temporary tree holding
 * src/a.txt, src/b.txt and src/sub/c.txt, and Dispose deletes it. Tests that touch the clipboard
 * run their body through RunSta. Failures in the copy methods are checked as returned exceptions.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ClipboardLibrary.Tests
{
    public class ClipboardFunctionTests : IDisposable
    {
        private readonly ClipboardFunction clipfunc = new ClipboardFunction();
        /// <summary>
        /// A random name under the temp folder keeps each test's files apart from every other test.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ClipboardFunctionTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "src", "sub"));
            File.WriteAllText(Path.Combine(root, "src", "a.txt"), "a");
            File.WriteAllText(Path.Combine(root, "src", "b.txt"), "b");
            File.WriteAllText(Path.Combine(root, "src", "sub", "c.txt"), "c");
        }

        /// <summary>
        /// The recursive delete also removes the target folders the tests create under root.
        /// </summary>
        public void Dispose() => Directory.Delete(root, true);

        // Clipboard calls need an STA thread.
        private static void RunSta(Action action)
        {
            // An exception thrown on the worker thread is stored here and rethrown after Join.
            // This makes a failed assertion fail the test on the test's own thread.
            Exception error = null;
            Thread thread = new Thread(() => { try { action(); } catch (Exception ex) { error = ex; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                throw error;
        }

        [Fact]
        public void GetTextData_ReturnsTheClipboardText()
        {
            RunSta(() =>
            {
                Clipboard.SetText("copied text");
                Assert.Equal("copied text", clipfunc.GetTextData().GetData(DataFormats.Text));
            });
        }

        [Fact]
        public void GetFileReference_ReturnsTheFileDropList()
        {
            StringCollection files = new StringCollection { Path.Combine(root, "src", "a.txt"), Path.Combine(root, "src", "b.txt") };
            RunSta(() =>
            {
                Clipboard.SetFileDropList(files);
                // Assert.Equal compares the two collections element by element, so order matters
                // as well as content.
                Assert.Equal(files, clipfunc.GetFileReference());
            });
        }

        [Fact]
        public void PasteFile_CreatesTheTargetAndOverwrites()
        {
            // Neither "new" nor "folder" exists yet, so the first paste must create both levels. A
            // null result means success.
            string target = Path.Combine(root, "new", "folder");
            Assert.Null(clipfunc.PasteFile(Path.Combine(root, "src"), target, "a.txt"));
            File.WriteAllText(Path.Combine(root, "src", "a.txt"), "changed");
            // The second paste runs after the source has changed. It must replace the existing
            // copy rather than fail.
            Assert.Null(clipfunc.PasteFile(Path.Combine(root, "src"), target, "a.txt"));
            Assert.Equal("changed", File.ReadAllText(Path.Combine(target, "a.txt")));
        }

        [Fact]
        public void PasteDirectory_CopiesTopLevelFilesOnly()
        {
            // Named either by one of its files or by one of its folders.
            foreach (string name in new[] { "a.txt", "sub" })
            {
                // The third argument names an entry of the source folder. Whether it is a file or
                // the subfolder, only a.txt and b.txt are expected; sub and its c.txt are not
                // copied.
                string target = Directory.CreateDirectory(Path.Combine(root, "target-" + name)).FullName;
                Assert.Null(clipfunc.PasteDirectory(Path.Combine(root, "src"), target, name));
                string[] copied = Array.ConvertAll(Directory.GetFileSystemEntries(target), Path.GetFileName);
                Array.Sort(copied);
                Assert.Equal(new[] { "a.txt", "b.txt" }, copied);
            }
        }

        [Fact]
        public void MissingSource_IsReturnedNotThrown()
        {
            string missing = Path.Combine(root, "missing");
            // IsAssignableFrom also accepts subclasses of IOException, such as
            // DirectoryNotFoundException.
            Assert.IsAssignableFrom<IOException>(clipfunc.PasteFile(missing, Path.Combine(root, "target"), "a.txt"));
            Assert.IsAssignableFrom<IOException>(clipfunc.PasteDirectory(missing, root, "a.txt"));
        }
    }
}
