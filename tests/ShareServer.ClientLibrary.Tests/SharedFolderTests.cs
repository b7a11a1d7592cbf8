/*
 * Checks that the one-argument SharedFolder takes the last path segment as its alias and
 * lowercases both alias and path; for example, C:\Shares\Docs gives docs.
 */
using Xunit;

namespace ShareServer.ClientLibrary.Tests
{
    public class SharedFolderTests
    {
        [Fact]
        public void TheAliasIsTheLastSegmentAndBothAreLowerCase()
        {
            SharedFolder folder = new SharedFolder(@"C:\Shares\Docs");

            Assert.Equal("docs", folder.AliasName);
            Assert.Equal(@"c:\shares\docs", folder.FullPath);
        }
    }
}
