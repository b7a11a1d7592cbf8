// Stand-in for the ShareServer server's Server: file operations on share paths (ALIAS/REST), done on this machine's file system.
using System;
using System.Collections.Generic;
using System.IO;

namespace ShareServer.ServerLibrary
{
    public class Server : MarshalByRefObject
    {
        #region Public Functions

        public int PutFile(FileData fileData)
        {
            File.WriteAllBytes(ServerConfiguration.ObtainLocalPath(fileData.FilePath), fileData.Bytes);
            return fileData.Bytes.Length;
        }

        // the client always passes false, the plain read, which is the only read this stand-in has
        public FileData GetFile(string path, bool option)
        {
            FileData fileData = new FileData();
            fileData.FilePath = path;
            fileData.Bytes = File.ReadAllBytes(ServerConfiguration.ObtainLocalPath(path));
            return fileData;
        }

        public string[] GetFileList(string directory)
        {
            List<string> files = new List<string>();
            foreach (string file in Directory.GetFiles(ServerConfiguration.ObtainLocalPath(directory)))
            {
                files.Add(directory.TrimEnd('/') + "/" + Path.GetFileName(file));
            }
            return files.ToArray();
        }

        public void DeleteFile(string path)
        {
            File.Delete(ServerConfiguration.ObtainLocalPath(path));
        }

        public void MoveFile(string oldFilePath, string newFilePath)
        {
            File.Move(ServerConfiguration.ObtainLocalPath(oldFilePath), ServerConfiguration.ObtainLocalPath(newFilePath));
        }

        public void CopyFile(string oldFilePath, string newFilePath)
        {
            File.Copy(ServerConfiguration.ObtainLocalPath(oldFilePath), ServerConfiguration.ObtainLocalPath(newFilePath));
        }

        public void PurgeDirectory(string directory)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(ServerConfiguration.ObtainLocalPath(directory));
            foreach (FileInfo file in directoryInfo.GetFiles())
            {
                file.Delete();
            }
            foreach (DirectoryInfo subdirectory in directoryInfo.GetDirectories())
            {
                subdirectory.Delete(true);
            }
        }

        public bool PathExists(string path)
        {
            string localPath = ServerConfiguration.ObtainLocalPath(path);
            return File.Exists(localPath) || Directory.Exists(localPath);
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
        #endregion
    }
}
