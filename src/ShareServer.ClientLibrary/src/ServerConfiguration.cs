using System;
using Microsoft.VisualBasic;

namespace ShareServer.ClientLibrary
{
    public class ServerConfiguration
    {
        #region Constant Declarations

        public const string ShareServerScheme = "shareServer";

        /// <summary>
        /// The object name and port must match what the server registers, or the proxy's first call
        /// fails.
        /// </summary>
        public const string DefaultRemoteObjectPath = @"ShareServer.ServerLibrary.ServerConfiguration.rem";
        public const string DefaultRemoteObjectScheme = "tcp";
        public const int DefaultRemoteObjectPort = 8031;
        #endregion

        #region Private Variables

        private Uri mUri;

        #endregion

        public ServerConfiguration(Uri uri)
        {
            mUri = uri;
        }

        public SharedFolder[] GetSharedFolders()
        {
            UriBuilder builder = new UriBuilder(DefaultRemoteObjectScheme, mUri.Host, DefaultRemoteObjectPort, DefaultRemoteObjectPath);
            // Activator.GetObject only makes a proxy; the server is first contacted by the
            // GetSharedFolders call below.
            ShareServer.ServerLibrary.ServerConfiguration remoteObject = (ShareServer.ServerLibrary.ServerConfiguration)Activator.GetObject(typeof(ShareServer.ServerLibrary.ServerConfiguration), builder.Uri.ToString());
            System.Collections.ArrayList folders = new System.Collections.ArrayList();
            foreach (ShareServer.ServerLibrary.SharedFolder sharedFolder in remoteObject.GetSharedFolders())
            {
                // The client SharedFolder takes the full path first and the alias second.
                folders.Add(new ShareServer.ClientLibrary.SharedFolder(sharedFolder.FullPath, sharedFolder.AliasName));
            }
            return (SharedFolder[])folders.ToArray(typeof(SharedFolder));
        }

        public void AddSharedFolder(SharedFolder folder)
        {
            AddSharedFolder(folder.AliasName, folder.FullPath);
        }

        public void AddSharedFolder(string aliasName, string value)
        {
            UriBuilder builder = new UriBuilder(DefaultRemoteObjectScheme, mUri.Host, DefaultRemoteObjectPort, DefaultRemoteObjectPath);
            ShareServer.ServerLibrary.ServerConfiguration remoteObject = (ShareServer.ServerLibrary.ServerConfiguration)Activator.GetObject(typeof(ShareServer.ServerLibrary.ServerConfiguration), builder.Uri.ToString());
            //cek if aliasname and path are exist
            SharedFolder folder = new SharedFolder(value, aliasName);
            // Fetches the list through a second proxy and round trip; aliases are compared with
            // ==, so the match is case-sensitive.
            foreach (ShareServer.ClientLibrary.SharedFolder sharedFolder in GetSharedFolders())
            {
                if (sharedFolder.AliasName == folder.AliasName)
                {
                    if (sharedFolder.FullPath == folder.FullPath)
                    {
                        Interaction.MsgBox("Alias name and path already exist.", MsgBoxStyle.Exclamation);
                        return;
                    }
                    else
                    {
                        // Yes falls through to the replace below, and the loop goes on over the
                        // remaining folders.
                        MsgBoxResult answer = Interaction.MsgBox("Alias name already exist. Do you want to change path?", MsgBoxStyle.YesNo | MsgBoxStyle.Question);
                        if (answer == MsgBoxResult.No)
                            return;
                    }
                }
            }

            // Removing first makes the add replace the path of an existing alias; the remove also
            // runs for new aliases.
            remoteObject.RemoveShareFolder(aliasName);
            remoteObject.AddSharedFolder(aliasName, value);
        }

        public void RemoveShareFolder(string aliasName)
        {
            UriBuilder builder = new UriBuilder(DefaultRemoteObjectScheme, mUri.Host, DefaultRemoteObjectPort, DefaultRemoteObjectPath);
            ShareServer.ServerLibrary.ServerConfiguration remoteObject = (ShareServer.ServerLibrary.ServerConfiguration)Activator.GetObject(typeof(ShareServer.ServerLibrary.ServerConfiguration), builder.Uri.ToString());
            remoteObject.RemoveShareFolder(aliasName);
        }
    }
}
