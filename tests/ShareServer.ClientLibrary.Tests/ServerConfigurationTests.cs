/*
 * Checks the client ServerConfiguration against the in-process server that TestServer starts. Each
 * test shares its own fresh temp folder under a unique alias, so tests don't see each other's
 * shares.
 */
using System;
using System.Linq;
using Xunit;

namespace ShareServer.ClientLibrary.Tests
{
    public class ServerConfigurationTests
    {
        private ServerConfiguration mConfiguration = new ServerConfiguration(TestServer.Uri);

        [Fact]
        public void GetSharedFoldersListsTheFolderAddedByAliasAndPath()
        {
            string fullPath;
            string aliasName = TestServer.Share(out fullPath);

            // Single fails if the alias is listed twice or not at all.
            SharedFolder folder = mConfiguration.GetSharedFolders().Single(f => f.AliasName == aliasName);

            Assert.Equal(fullPath, folder.FullPath);
        }

        [Fact]
        public void AddSharedFolderSharesASharedFolder()
        {
            string fullPath;
            // Appending again gives a second, unused alias for the same path, so AddSharedFolder
            // finds no matching alias and shows no dialog.
            string aliasName = TestServer.Share(out fullPath) + "again";

            mConfiguration.AddSharedFolder(new SharedFolder(fullPath, aliasName));

            Assert.Contains(mConfiguration.GetSharedFolders(), f => f.AliasName == aliasName && f.FullPath == fullPath);
        }

        [Fact]
        public void RemoveShareFolderStopsSharing()
        {
            string fullPath;
            string aliasName = TestServer.Share(out fullPath);

            mConfiguration.RemoveShareFolder(aliasName);

            Assert.DoesNotContain(mConfiguration.GetSharedFolders(), f => f.AliasName == aliasName);
        }
    }
}
