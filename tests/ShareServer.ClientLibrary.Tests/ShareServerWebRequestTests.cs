/*
 * Drives ShareServerWebRequest through the standard WebRequest API after registering its scheme,
 * against a fresh share holding a b.txt, a name that needs escaping in a URL. The Method string
 * picks the operation: null reads, DELETE deletes, and the class's MethodPutFile and
 * MethodPurgeDirectory write or empty. A failed request is logged to standard error and returns
 * null instead of throwing.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Xunit;

namespace ShareServer.ClientLibrary.Tests
{
    public class ShareServerWebRequestTests
    {
        private string mFullPath;
        private string mAliasName;

        public ShareServerWebRequestTests()
        {
            ShareServerWebRequest.Register();
            mAliasName = TestServer.Share(out mFullPath);
            File.WriteAllText(Path.Combine(mFullPath, "a b.txt"), "alpha");
        }

        private WebRequest Create(string path, string method)
        {
            // The Uri's text supplies the slash before the alias, and path is appended as given,
            // so callers pass it already escaped.
            WebRequest request = WebRequest.Create(TestServer.Uri + mAliasName + "/" + path);
            request.Method = method;
            return request;
        }

        private static string Read(WebResponse response)
        {
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void RegisterMakesShareServerUrlsShareServerWebRequests()
        {
            Assert.IsType<ShareServerWebRequest>(WebRequest.Create(TestServer.Uri + mAliasName + "/a%20b.txt"));
        }

        [Fact]
        public void GetIsTheDefaultAndReadsTheUnescapedPath()
        {
            WebResponse response = Create("a%20b.txt", null).GetResponse();

            // 5 is the byte length of alpha, so ContentLength counts the file's bytes.
            Assert.Equal(5, response.ContentLength);
            Assert.Equal("alpha", Read(response));

            File.WriteAllText(Path.Combine(mFullPath, "caf\u00e9.txt"), "gamma");
            // café.txt is escaped as its UTF-8 bytes C3 A9, so the request must unescape the path
            // as UTF-8.
            Assert.Equal("gamma", Read(Create("caf%C3%A9.txt", null).GetResponse()));
        }

        [Fact]
        public void BeginGetResponseReadsTheFile()
        {
            WebRequest request = Create("a%20b.txt", ShareServerWebRequest.MethodGetFile);

            // Passing the IAsyncResult straight to EndGetResponse covers the asynchronous path
            // with no callback or state.
            WebResponse response = request.EndGetResponse(request.BeginGetResponse(null, null));

            Assert.Equal("alpha", Read(response));
        }

        [Fact]
        public void DeleteDeletesTheFile()
        {
            Assert.NotNull(Create("a%20b.txt", "DELETE").GetResponse());

            Assert.False(File.Exists(Path.Combine(mFullPath, "a b.txt")));
        }

        [Fact]
        public void PurgeDirectoryEmptiesTheFolder()
        {
            // The URL names the alias alone, so the request acts on the whole shared folder.
            WebRequest request = WebRequest.Create(TestServer.Uri + mAliasName);
            request.Method = ShareServerWebRequest.MethodPurgeDirectory;

            Assert.NotNull(request.GetResponse());

            Assert.Empty(Directory.GetFileSystemEntries(mFullPath));
        }

        [Fact]
        public void PutFileWritesTheRequestStream()
        {
            WebRequest request = Create("b.txt", ShareServerWebRequest.MethodPutFile);
            // The body is written and the stream closed before GetResponse is called.
            using (Stream stream = request.GetRequestStream())
            {
                byte[] bytes = Encoding.UTF8.GetBytes("beta");
                stream.Write(bytes, 0, bytes.Length);
            }

            Assert.NotNull(request.GetResponse());

            Assert.Equal("beta", File.ReadAllText(Path.Combine(mFullPath, "b.txt")));
        }

        [Fact]
        public void AFailedRequestIsLoggedAndGivesNoResponse()
        {
            StringWriter log = new StringWriter();
            TextWriter standardError = Console.Error;
            // Console.Error is swapped for a StringWriter to capture the log, and finally puts it
            // back even when the assertion fails.
            Console.SetError(log);
            try
            {
                // missing.txt is never created, so the read fails and GetResponse returns null.
                Assert.Null(Create("missing.txt", null).GetResponse());
            }
            finally
            {
                Console.SetError(standardError);
            }

            Assert.Contains("ERROR: ", log.ToString());
        }
    }
}
