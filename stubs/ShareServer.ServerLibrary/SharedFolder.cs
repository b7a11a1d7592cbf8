// Stand-in for the ShareServer server's SharedFolder: a folder shared under an alias.
using System;

namespace ShareServer.ServerLibrary
{
    [Serializable()]
    public class SharedFolder
    {
        private string mAliasName;
        private string mFullPath;

        public SharedFolder(string aliasName, string fullPath)
        {
            mAliasName = aliasName;
            mFullPath = fullPath;
        }

        public string AliasName
        {
            get
            {
                return mAliasName;
            }
        }

        public string FullPath
        {
            get
            {
                return mFullPath;
            }
        }
    }
}
