/*
 * Factory that WebRequest invokes for shareServer URIs. It returns a new ShareServerWebRequest for
 * each URI, and any exception is logged and yields null.
 */
using System;
using System.Net;

namespace ShareServer.ClientLibrary
{
    public class ShareServerWebRequestCreator : IWebRequestCreate
    {
        #region Public Functions

        public WebRequest Create(Uri uri)
        {
            try
            {
                return new ShareServerWebRequest(uri);
            }
            catch (Exception ex)
            {
                XLoggerMethods.WriteError(ex, false);
            }
            return null;
        }
        #endregion
    }
}
