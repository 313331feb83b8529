/*
 * Reads, writes, checks and deletes files by name, reports free disk space, and can mark a file to
 * skip cloud backup.
 */
namespace EvdaLor.Services
{
    public interface IFileRepository
    {
        long GetAvailableDiskSpace();

        bool CheckExists(string filename);

        /// <summary>
        /// Byte writes return a long and take an int key, and ReadBytes takes an int key as well.
        /// </summary>
        long Write(string fileName, byte[] bytes, int key);
        void Write(string fileName, string text, bool isAppend = true);
        string ReadText(string filename);
        byte[] ReadBytes(string filename, int key);
        void Delete(string fileName);
        void SetSkipCloudBackup(string filename);
    }
}
