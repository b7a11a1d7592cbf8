// Stand-in for the ShareServer server's FileData: a file's share path and content.
using System;

namespace ShareServer.ServerLibrary
{
    [Serializable()]
    public class FileData
    {
        private string mFilePath;
        private byte[] mBytes;

        public string FilePath
        {
            get
            {
                return mFilePath;
            }
            set
            {
                mFilePath = value;
            }
        }

        public byte[] Bytes
        {
            get
            {
                return mBytes;
            }
            set
            {
                mBytes = value;
            }
        }
    }
}
