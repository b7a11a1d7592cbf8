// Start of the ShareServer server stand-in: Server and ServerConfiguration on tcp port 8031, until stopped.
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;

namespace ShareServer.ServerLibrary
{
    public class Program
    {
        public const int Port = 8031;

        public static void Start()
        {
            ChannelServices.RegisterChannel(new TcpChannel(Port), false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(Server), "ShareServer.ServerLibrary.Server.rem", WellKnownObjectMode.Singleton);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(ServerConfiguration), "ShareServer.ServerLibrary.ServerConfiguration.rem", WellKnownObjectMode.Singleton);
        }

        public static void Main(string[] args)
        {
            Start();
            Console.WriteLine("ShareServer stand-in listening on tcp port " + Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
