/*
 * Runs one round trip against a ShareServer host: it shares a local folder under the alias
 * example, writes a file into it through the client, lists the folder, reads the file back through
 * WebRequest, and then unshares the alias. The unsharing runs only when every earlier step
 * succeeds, so a throw leaves example shared.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using ShareServer.ClientLibrary;
using ShareServer.ServerLibrary;

namespace ShareServer.Example
{
    // Usage: ShareServer.Example.exe FOLDER [HOST]
    // Shares FOLDER as "example" on the server at HOST (default localhost), puts a file into it,
    // lists the folder, reads the file back through a shareServer:// URL, then stops sharing it.
    public class Program
    {
        public static void Main(string[] args)
        {
            string folder = args[0];
            Uri uri = new Uri(ShareServerWebRequest.ShareServerScheme + "://" + (args.Length > 1 ? args[1] : "localhost"));

            ShareServer.ClientLibrary.ServerConfiguration configuration = new ShareServer.ClientLibrary.ServerConfiguration(uri);
            configuration.AddSharedFolder("example", folder);
            Console.WriteLine("shared " + folder + " as example");

            FileData fileData = new FileData();
            fileData.FilePath = "example/hello world.txt";
            fileData.Bytes = Encoding.UTF8.GetBytes("Hello from ShareServer");
            ShareServerClient client = new ShareServerClient(uri);
            // The tests expect PutFile to return the number of bytes written, which here is 22 for
            // the UTF-8 text.
            Console.WriteLine("put " + client.PutFile(fileData) + " bytes into " + fileData.FilePath);

            Console.WriteLine("files: " + string.Join(", ", client.GetFileList("example")));

            // Must run before WebRequest.Create, which otherwise throws NotSupportedException for
            // the shareServer scheme.
            ShareServerWebRequest.Register();
            // The space in the name is escaped as %20 here, and the request unescapes it back to
            // hello world.txt.
            using (WebResponse response = WebRequest.Create(uri + "example/hello%20world.txt").GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                Console.WriteLine("read back: " + reader.ReadToEnd());
            }

            configuration.RemoveShareFolder("example");
        }
    }
}
