/*
 * File access by name: get a local path, check existence, delete.
 */
namespace SplitTheBill.Infrastructure
{
    public interface IFileHelper
    {
        string GetLocalFilePath(string filename);
        bool Exists(string filename);
        void Delete(string filename);
    }
}
