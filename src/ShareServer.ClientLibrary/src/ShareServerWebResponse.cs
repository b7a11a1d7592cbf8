/*
 * Wraps the result of one remote operation as a WebResponse. Downloads supply FileData, whose
 * bytes back a memory stream that is created on first request. Other operations use the URI-only
 * constructor, so ContentLength is 0 and GetResponseStream returns null. The stream is created
 * once and reused, and Close closes it.
 */
using System;
using System.IO;
using System.Net;

namespace ShareServer.ClientLibrary
{
    public class ShareServerWebResponse : WebResponse
    {
        #region Private Variables

        private Uri mUri;

        private ServerLibrary.FileData mFileData;
        private Stream mResponseStream;
        #endregion

        #region Constructor

        public ShareServerWebResponse(Uri uri)
        {
            mUri = uri;
        }

        public ShareServerWebResponse(Uri uri, ServerLibrary.FileData fileData)
        {
            mUri = uri;
            mFileData = fileData;
        }
        #endregion

        #region Public Properties

        public override long ContentLength
        {
            get
            {
                if (mFileData == null)
                {
                    return 0;
                }
                else
                {
                    // Reports the byte count of the downloaded data; a 1024-byte file gives 1024.
                    return mFileData.Bytes.Length;
                }
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        #endregion

        #region Public Functions

        public override Stream GetResponseStream()
        {
            try
            {
                if (mFileData != null)
                {
                    if (mResponseStream is null)
                    {
                        // MemoryStream wraps the existing array without copying it, and the stream
                        // cannot be resized.
                        mResponseStream = new MemoryStream(mFileData.Bytes);
                    }
                }
            }
            catch (Exception exception)
            {
                XLoggerMethods.WriteError(exception, false);
            }
            return mResponseStream;
        }

        public override void Close()
        {
            // After Close, GetResponseStream still returns the same, now closed, stream instead of
            // creating a new one.
            if (mResponseStream != null)
                mResponseStream.Close();
        }

        public override Uri ResponseUri
        {
            get
            {
                return mUri;
            }
        }
        #endregion
    }
}
