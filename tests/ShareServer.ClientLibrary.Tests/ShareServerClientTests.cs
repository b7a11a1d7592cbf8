/*
 * Exercises each ShareServerClient file operation against the in-process server and checks the
 * result directly on disk. xUnit builds a new instance for every test, so the constructor gives
 * each test its own shared folder holding a.txt with the text alpha. Share paths are written as
 * ALIAS/NAME.
 */
using System;
using System.IO;
using System.Text;
using ShareServer.ServerLibrary;
using Xunit;

namespace ShareServer.ClientLibrary.Tests
{
    public class ShareServerClientTests
    {
        private ShareServerClient mClient = new ShareServerClient(TestServer.Uri);
        private string mFullPath;
        private string mAliasName;

        public ShareServerClientTests()
        {
            mAliasName = TestServer.Share(out mFullPath);
            File.WriteAllText(Path.Combine(mFullPath, "a.txt"), "alpha");
        }

        [Fact]
        public void PutFileWritesTheFile()
        {
            FileData fileData = new FileData();
            fileData.FilePath = mAliasName + "/b.txt";
            fileData.Bytes = Encoding.UTF8.GetBytes("beta");

            // 4 is the UTF-8 byte count of beta, which PutFile returns.
            Assert.Equal(4, mClient.PutFile(fileData));
            Assert.Equal("beta", File.ReadAllText(Path.Combine(mFullPath, "b.txt")));
        }

        [Fact]
        public void GetFileReadsTheFile()
        {
            Assert.Equal("alpha", Encoding.UTF8.GetString(mClient.GetFile(mAliasName + "/a.txt").Bytes));
        }

        [Fact]
        public void GetFileListListsTheFiles()
        {
            File.WriteAllText(Path.Combine(mFullPath, "b.txt"), "beta");

            string[] files = mClient.GetFileList(mAliasName);

            // Listing order is not fixed, so the names are sorted before comparing; each entry
            // comes back as alias/name, not as a local path.
            Array.Sort(files);
            Assert.Equal(new string[] { mAliasName + "/a.txt", mAliasName + "/b.txt" }, files);
        }

        [Fact]
        public void DeleteFileDeletesTheFile()
        {
            mClient.DeleteFile(mAliasName + "/a.txt");

            Assert.False(File.Exists(Path.Combine(mFullPath, "a.txt")));
        }

        [Fact]
        public void MoveFileMovesTheFile()
        {
            // b.txt does not exist yet, so this is a plain move onto a new name.
            mClient.MoveFile(mAliasName + "/a.txt", mAliasName + "/b.txt");

            Assert.False(File.Exists(Path.Combine(mFullPath, "a.txt")));
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(mFullPath, "b.txt")));
        }

        [Fact]
        public void CopyFileCopiesTheFile()
        {
            mClient.CopyFile(mAliasName + "/a.txt", mAliasName + "/b.txt");

            Assert.Equal("alpha", File.ReadAllText(Path.Combine(mFullPath, "a.txt")));
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(mFullPath, "b.txt")));
        }

        [Fact]
        public void PurgeDirectoryEmptiesIt()
        {
            // An empty subfolder makes the test show that purging removes folders too, not only
            // files.
            Directory.CreateDirectory(Path.Combine(mFullPath, "sub"));

            mClient.PurgeDirectory(mAliasName);

            // The shared folder itself must survive the purge; only its contents are removed.
            Assert.True(Directory.Exists(mFullPath));
            Assert.Empty(Directory.GetFileSystemEntries(mFullPath));
        }

        [Fact]
        public void PathExistsTellsWhetherThePathExists()
        {
            Assert.True(mClient.PathExists(mAliasName + "/a.txt"));
            // b.txt is never created in this test's fresh folder.
            Assert.False(mClient.PathExists(mAliasName + "/b.txt"));
        }
    }
}
