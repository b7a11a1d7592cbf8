// Stand-in for the ShareServer server's ServerConfiguration: the shared folders, kept while the process runs.
using System;
using System.Collections.Generic;
using System.IO;

namespace ShareServer.ServerLibrary
{
    public class ServerConfiguration : MarshalByRefObject
    {
        #region Private Variables

        private static readonly Dictionary<string, string> mSharedFolders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Public Functions

        public SharedFolder[] GetSharedFolders()
        {
            lock (mSharedFolders)
            {
                List<SharedFolder> folders = new List<SharedFolder>();
                foreach (KeyValuePair<string, string> folder in mSharedFolders)
                {
                    folders.Add(new SharedFolder(folder.Key, folder.Value));
                }
                return folders.ToArray();
            }
        }

        public void AddSharedFolder(string aliasName, string fullPath)
        {
            lock (mSharedFolders)
            {
                mSharedFolders.Add(aliasName, fullPath);
            }
        }

        public void RemoveShareFolder(string aliasName)
        {
            lock (mSharedFolders)
            {
                mSharedFolders.Remove(aliasName);
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
        #endregion

        #region Internal Functions

        // ALIAS/REST, with '/' between parts, to the path on this machine
        internal static string ObtainLocalPath(string sharePath)
        {
            string[] parts = sharePath.Split(new char[] { '/' }, 2);
            string fullPath;
            lock (mSharedFolders)
            {
                if (!mSharedFolders.TryGetValue(parts[0], out fullPath))
                {
                    throw new DirectoryNotFoundException("No shared folder has the alias " + parts[0]);
                }
            }
            return parts.Length == 1 ? fullPath : Path.Combine(fullPath, parts[1].Replace('/', Path.DirectorySeparatorChar));
        }
        #endregion
    }
}
