/*
 * Android file access for shared code: builds paths under the personal documents folder, checks
 * for files and deletes them.
 */
using System;
using System.IO;
using SplitTheBill.Infrastructure;

namespace SplitTheBill.Android
{
    public class FileHelper : IFileHelper
    {
        public string GetLocalFilePath(string filename)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), filename);
        }

        public bool Exists(string filename)
        {
            // Exists and Delete use the path as given, without joining it to the documents folder.
            return File.Exists(filename);
        }

        public void Delete(string filename)
        {
            try
            {
                File.Delete(filename);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
