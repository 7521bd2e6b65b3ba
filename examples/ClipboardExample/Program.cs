/*
 * Runs the clipboard library from the console. It reads clipboard text, stores it with DB and
 * prints the rows it reads back. It then puts the files named on the command line on the
 * clipboard, pastes each one into the target folder and calls PasteDirectory for the first file. A
 * null result from any call prints as ok.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using ClipboardLibrary;

namespace ClipboardExample
{
    /// <summary>
    /// Usage: ClipboardExample.exe TargetFolder File... , run where MyDatabase#1.sdf lies.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            ClipboardFunction clipfunc = new ClipboardFunction();
            DB clipDB = new DB();

            IDataObject data = clipfunc.GetTextData();
            string text = data == null ? null : (string)data.GetData(DataFormats.Text);
            Console.WriteLine("Clipboard text: " + text);
            Console.WriteLine("SetData: " + (clipDB.SetData(text) ?? (object)"ok"));
            foreach (string row in clipDB.GetData() ?? new System.Collections.Generic.List<string>())
                Console.WriteLine("Stored: " + row);

            StringCollection files = new StringCollection();
            // Starts at 1 because args[0] is the target folder, so "out a.txt b.txt" puts the full
            // paths of a.txt and b.txt on the clipboard.
            for (int i = 1; i < args.Length; i++)
                files.Add(Path.GetFullPath(args[i]));
            Clipboard.SetFileDropList(files);
            foreach (string path in clipfunc.GetFileReference())
            {
                Console.WriteLine("File: " + path);
                Console.WriteLine("PasteFile: " + (clipfunc.PasteFile(Path.GetDirectoryName(path), args[0], Path.GetFileName(path)) ?? (object)"ok"));
            }
            // Requires at least one file argument after the target folder.
            string first = files[0];
            Console.WriteLine("PasteDirectory: " + (clipfunc.PasteDirectory(Path.GetDirectoryName(first), args[0], Path.GetFileName(first)) ?? (object)"ok"));
        }
    }
}
