/*
 * Wraps Windows Forms clipboard reads and file-system copies for a paste operation. Callers read
 * the clipboard object or its file drop list, then copy a single file or a folder's files into a
 * target folder. The copy methods catch every exception and return it instead of throwing, so a
 * null result means success and callers must check it.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;



namespace ClipboardLibrary
{
    public class ClipboardFunction
    {

        public IDataObject GetTextData()
        {
            try
            {
                // Any exception from the clipboard read is swallowed and reported as null.
                return Clipboard.GetDataObject();
            }
            catch(Exception)
            {
                return null;
            }
        }
        public StringCollection GetFileReference()
        {
            return Clipboard.GetFileDropList();
        }

        public Exception PasteFile(string SourcePath, string TargetPath,string FileName)
        {
            try
            {
                string sourceFile = System.IO.Path.Combine(SourcePath, FileName);
                string targetFile = System.IO.Path.Combine(TargetPath, FileName);
                // The target folder is created first because File.Copy does not create missing
                // directories; overwrite is true, so an existing target file is replaced.
                if (!System.IO.Directory.Exists(TargetPath))
                {
                    System.IO.Directory.CreateDirectory(TargetPath);
                }
                System.IO.File.Copy(sourceFile, targetFile, true);
                return null;
            }
            catch(Exception ex)
            {
                return ex;
            }
        }

        public Exception PasteDirectory(string SourcePath, string TargetPath,string FileName)
        {
            try
            {
                string sourceFile = System.IO.Path.Combine(SourcePath, FileName);
                string targetFile = System.IO.Path.Combine(TargetPath, FileName);

                // A folder named here is not copied as a file; the source folder's files are copied below.
                if (!System.IO.Directory.Exists(sourceFile))
                {
                    System.IO.File.Copy(sourceFile, targetFile, true);
                }

                 

                // Only the top-level files of SourcePath are copied, each keeping its name under
                // TargetPath; subfolders are skipped, and TargetPath is not created here, so a
                // missing target comes back as the returned exception.
                if (System.IO.Directory.Exists(SourcePath))
                {
                    string[] files = System.IO.Directory.GetFiles(SourcePath);

                    foreach (string file in files)
                    {
                        FileName = System.IO.Path.GetFileName(file);
                        targetFile = System.IO.Path.Combine(TargetPath, FileName);
                        System.IO.File.Copy(file, targetFile, true);
                    }
                }
                else
                {
                    // A missing source folder is only written to the console, and the method still
                    // returns null.
                    System.Console.WriteLine("Source path does not exist!");
                }
                return null;
            }
            catch(Exception ex)
            {
                return ex;
            }
        }
    }
}
