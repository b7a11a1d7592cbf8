/*
 * Wraps a remote Server object reached over .NET Remoting and forwards single calls to it. Each
 * public method builds a tcp address from the host of the URI given to the constructor, the fixed
 * port 8031 and the fixed object path. It then gets a proxy with Activator.GetObject and makes
 * exactly one call on it. No proxy or connection is kept between calls, so the stored URI is the
 * only shared state. Nothing is caught here, so remoting and server exceptions reach the caller.
 */
using System;
using ShareServer.ServerLibrary;

namespace ShareServer.ClientLibrary
{
    public class ShareServerClient
    {
        public const string ShareServerScheme = "shareServer";

        public const string DefaultRemoteObjectPath = "ShareServer.ServerLibrary.Server.rem";
        public const string DefaultRemoteObjectScheme = "tcp";
        public const int DefaultRemoteObjectPort = 8031;
        private Uri mUri;

        public ShareServerClient(Uri uri)
        {
            mUri = uri;
        }

        public int PutFile(FileData FileData)
        {
            UriBuilder builder = new UriBuilder(DefaultRemoteObjectScheme, mUri.Host, DefaultRemoteObjectPort, DefaultRemoteObjectPath);
            // Activator.GetObject only creates a transparent proxy. Nothing goes over the network
            // until the method call on the next line, so an unreachable host fails there rather
            // than here.
            ShareServer.ServerLibrary.Server remoteObject = (ShareServer.ServerLibrary.Server)Activator.GetObject(typeof(ShareServer.ServerLibrary.Server), builder.Uri.ToString());
            // Returns whatever integer the server's PutFile returns, unchanged.
            return remoteObject.PutFile(FileData);
        }

        public FileData GetFile(string path)
        {
            UriBuilder builder = new UriBuilder(DefaultRemoteObjectScheme, mUri.Host, DefaultRemoteObjectPort, DefaultRemoteObjectPath);
            ShareServer.ServerLibrary.Server remoteObject = (ShareServer.ServerLibrary.Server)Activator.GetObject(typeof(ShareServer.ServerLibrary.Server), builder.Uri.ToString());
            // The second argument is always passed as false from this client.
            return remoteObject.GetFile(path, false);
        }

        public String[] GetFileList(string directory)
        {
            UriBuilder builder = new UriBuilder(DefaultRemoteObjectScheme, mUri.Host, DefaultRemoteObjectPort, DefaultRemoteObjectPath);
            ShareServer.ServerLibrary.Server remoteObject = (ShareServer.ServerLibrary.Server)Activator.GetObject(typeof(ShareServer.ServerLibrary.Server), builder.Uri.ToString());
            // The array comes straight from the server and may be whatever the server chooses to
            // return for an unknown directory.
            return remoteObject.GetFileList(directory);
        }

        public void DeleteFile(string path)
        {
            UriBuilder builder = new UriBuilder(DefaultRemoteObjectScheme, mUri.Host, DefaultRemoteObjectPort, DefaultRemoteObjectPath);
            ShareServer.ServerLibrary.Server remoteObject = (ShareServer.ServerLibrary.Server)Activator.GetObject(typeof(ShareServer.ServerLibrary.Server), builder.Uri.ToString());
            remoteObject.DeleteFile(path);
        }

        public void MoveFile(string oldFilePath, string newFilePath)
        {
            UriBuilder builder = new UriBuilder(DefaultRemoteObjectScheme, mUri.Host, DefaultRemoteObjectPort, DefaultRemoteObjectPath);
            ShareServer.ServerLibrary.Server remoteObject = (ShareServer.ServerLibrary.Server)Activator.GetObject(typeof(ShareServer.ServerLibrary.Server), builder.Uri.ToString());
            remoteObject.MoveFile(oldFilePath, newFilePath);
        }

        public void CopyFile(string oldFilePath, string newFilePath)
        {
            UriBuilder builder = new UriBuilder(DefaultRemoteObjectScheme, mUri.Host, DefaultRemoteObjectPort, DefaultRemoteObjectPath);
            ShareServer.ServerLibrary.Server remoteObject = (ShareServer.ServerLibrary.Server)Activator.GetObject(typeof(ShareServer.ServerLibrary.Server), builder.Uri.ToString());
            remoteObject.CopyFile(oldFilePath, newFilePath);
        }

        public void PurgeDirectory(string directory)
        {
            UriBuilder builder = new UriBuilder(DefaultRemoteObjectScheme, mUri.Host, DefaultRemoteObjectPort, DefaultRemoteObjectPath);
            ShareServer.ServerLibrary.Server remoteObject = (ShareServer.ServerLibrary.Server)Activator.GetObject(typeof(ShareServer.ServerLibrary.Server), builder.Uri.ToString());
            remoteObject.PurgeDirectory(directory);
        }

        public bool PathExists(string path)
        {
            UriBuilder builder = new UriBuilder(DefaultRemoteObjectScheme, mUri.Host, DefaultRemoteObjectPort, DefaultRemoteObjectPath);
            ShareServer.ServerLibrary.Server remoteObject = (ShareServer.ServerLibrary.Server)Activator.GetObject(typeof(ShareServer.ServerLibrary.Server), builder.Uri.ToString());
            return remoteObject.PathExists(path);
        }
    }
}
