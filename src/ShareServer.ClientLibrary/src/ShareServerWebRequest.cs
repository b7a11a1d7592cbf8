/*
 * Plugs the shareServer URI scheme into WebRequest so that WebRequest.Create can address files
 * held by the remote Server. Register hooks ShareServerWebRequestCreator into the prefix table. A
 * caller then sets Method, writes upload bytes to the request stream if needed, and calls
 * GetResponse or the Begin/End pair. The first GetResponse runs ObtainResponse, which maps the
 * method name to one remote call on the unescaped URI path and caches the resulting response.
 * Errors are logged and produce a null response rather than an exception.
 */
using System;
using System.Net;
using System.Threading;
using ShareServer.ServerLibrary;
using Microsoft.VisualBasic;

namespace ShareServer.ClientLibrary
{
    public class ShareServerWebRequest : WebRequest
    {
        #region Constant Declarations

        public const string ShareServerScheme = "shareServer";

        // operations supported
        public const string MethodPutFile = "PutFile";
        public const string MethodGetFile = "GetFile";
        /// <summary>
        /// Also accepted by ObtainResponse as a download. Matching is case-sensitive, so "get" is
        /// not recognised.
        /// </summary>
        private const string MethodAlternativeGetFile = "GET";
        public const string MethodDeleteFile = "DeleteFile";
        /// <summary>
        /// Also accepted by ObtainResponse as a delete. Matching is case-sensitive.
        /// </summary>
        private const string MethodAlternativeDeleteFile = "DELETE";
        public const string MethodPurgeDirectory = "PurgeDirectory";

        public const string DefaultRemoteObjectPath = "ShareServer.ServerLibrary.Server.rem";
        public const string DefaultRemoteObjectScheme = "tcp";
        public const int DefaultRemoteObjectPort = 8031;

        // error messsages
        public const string VerifyFailedMessage = "ApplicationException on FileData.Verify => FileData.Verify = false";
        #endregion

        #region Private Variables

        private Uri mUri;

        private string mMethod;
        private int mTimeout;
        /// <summary>
        /// Holds the delegate between BeginGetResponse and EndGetResponse. A second Begin before
        /// End overwrites it, so only one asynchronous call per request can be ended.
        /// </summary>
        private GetResponseInvoker mGetResponseInvoker;
        /// <summary>
        /// Cached result of the first successful ObtainResponse, returned again by later
        /// GetResponse calls.
        /// </summary>
        private ShareServerWebResponse mResponse;
        /// <summary>
        /// Stays null until GetRequestStream is called. PutFile reads the whole buffer with
        /// ToArray.
        /// </summary>
        private System.IO.MemoryStream mRequestStream;

        private delegate WebResponse GetResponseInvoker();

        #endregion

        #region Constructor

        public ShareServerWebRequest(Uri uri)
        {
            mUri = uri;
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Returns the result of WebRequest.RegisterPrefix, which is false when the prefix is
        /// already registered. An exception is logged and also yields false.
        /// </summary>
        public static bool Register()
        {
            XLoggerMethods.WriteInfo("Register ShareServer");
            bool registered = false;
            try
            {
                registered = WebRequest.RegisterPrefix(ShareServerScheme, new ShareServerWebRequestCreator());
            }
            catch (Exception exception)
            {
                XLoggerMethods.WriteError(exception, false);
            }
            return registered;
        }

        public override IAsyncResult BeginGetResponse(AsyncCallback callback, object state)
        {
            // Runs the synchronous GetResponse through the delegate's BeginInvoke, so the remote
            // call happens on a pool thread.
            mGetResponseInvoker = new GetResponseInvoker(GetResponse);
            return mGetResponseInvoker.BeginInvoke(callback, state);
        }

        public override WebResponse EndGetResponse(IAsyncResult asyncResult)
        {
            WebResponse webResponse = mGetResponseInvoker.EndInvoke(asyncResult);
            // Cleared so that a later BeginGetResponse starts clean. EndGetResponse must follow a
            // BeginGetResponse on this same instance, or the field is null.
            mGetResponseInvoker = null;
            return webResponse;
        }

        public override WebResponse GetResponse()
        {
            // A null result from ObtainResponse is not cached, so every later call retries the
            // remote operation.
            if (mResponse == null)
            {
                mResponse = ObtainResponse();
            }
            return mResponse;
        }

        public override System.IO.Stream GetRequestStream()
        {
            // The same buffer is returned on every call, so separate writes accumulate into one
            // upload.
            if (mRequestStream == null)
            {
                mRequestStream = new System.IO.MemoryStream();
            }
            return mRequestStream;
        }
        #endregion

        #region Public Properties

        public override string Method
        {
            get
            {
                return mMethod;
            }
            set
            {
                mMethod = value;
            }
        }

        public override System.Uri RequestUri
        {
            get
            {
                return mUri;
            }
        }

        public override int Timeout
        {
            get
            {
                return mTimeout;
            }
            set
            {
                mTimeout = value;
            }
        }
        #endregion

        #region Private Function

        private ShareServerWebResponse ObtainResponse()
        {
            try
            {
                UriBuilder builder = new UriBuilder(DefaultRemoteObjectScheme, mUri.Host, DefaultRemoteObjectPort, DefaultRemoteObjectPath);
                ShareServer.ServerLibrary.Server remoteObject = (ShareServer.ServerLibrary.Server)Activator.GetObject(typeof(ShareServer.ServerLibrary.Server), builder.Uri.ToString());
                // An unset or empty method means a download.
                if (mMethod == null || mMethod == string.Empty)
                {
                    mMethod = MethodGetFile;
                }
                if (mMethod == MethodPutFile)
                {
                    FileData fileData = new FileData();
                    fileData.FilePath = ObtainRealUrl(mUri.AbsolutePath.Substring(1));
                    // Requires GetRequestStream to have been called first. Otherwise the null
                    // stream throws here, which is logged, and the result is null.
                    fileData.Bytes = mRequestStream.ToArray();
                    remoteObject.PutFile(fileData);
                    return new ShareServerWebResponse(mUri);
                }
                else if (mMethod == MethodGetFile || mMethod == MethodAlternativeGetFile)
                {
                    FileData fileData = remoteObject.GetFile(ObtainRealUrl(mUri.AbsolutePath.Substring(1)), false);
                    // Only this branch passes file data, so only downloads have a readable
                    // response stream and a nonzero ContentLength.
                    return new ShareServerWebResponse(mUri, fileData);
                }
                else if (mMethod == MethodDeleteFile || mMethod == MethodAlternativeDeleteFile)
                {
                    remoteObject.DeleteFile(ObtainRealUrl(mUri.AbsolutePath.Substring(1)));
                    return new ShareServerWebResponse(mUri);
                }
                else if (mMethod == MethodPurgeDirectory)
                {
                    remoteObject.PurgeDirectory(ObtainRealUrl(mUri.AbsolutePath.Substring(1)));
                    return new ShareServerWebResponse(mUri);
                }
            }
            catch (Exception exception)
            {
                XLoggerMethods.WriteError(exception, false);
            }
            // Reached after any caught exception, or when the method matches no branch, e.g.
            // "MoveFile". The caller then receives null from GetResponse.
            return null;
        }

        private string ObtainRealUrl(string stringSource)
        {
            XLoggerMethods.WriteInfo("ObtainReallURl:" + stringSource);
            // Decodes %XX escapes; e.g. "dir%2Ffile" becomes "dir/file".
            return Uri.UnescapeDataString(stringSource);
        }
        #endregion


    }
}
