/*
 * A console program that publishes a ClientControl on a TCP remoting channel bound to 127.0.0.1.
 * It then acts as the server in the same process: it builds ClientInfos from the channel's
 * published URL and calls the control through clientInfos.ClientControl. ClientControl keeps a
 * flag and a name-to-value dictionary, and each "name=value" argument is written to it, read back
 * and described. The channel must be registered and the object marshalled before the URL is read
 * and used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Remoting.Interfaces;

namespace RemoteControl
{
    // The client program's side: the control that it publishes for the server.
    public class ClientControl : MarshalByRefObject, IClientControl
    {
        private bool debugLogs;
        private Dictionary<string, object> dataBase = new Dictionary<string, object>();

        #region Properties

        public bool DebugLogs
        {
            get { return debugLogs; }
            set { debugLogs = value; }
        }

        #endregion

        public void ConnectTo( ServerInfos serverInfos )
        {
            Console.WriteLine( "client: connecting to " + serverInfos.IPEndPoint );
        }

        public void WritePropertyFromDataBase( string name, Type type, object value )
        {
            // Assigning through the indexer overwrites any earlier value for the same name. The
            // type argument is ignored.
            dataBase[name] = value;
        }

        public object ReadPropertyFromDataBase( string name, Type type )
        {
            // A name that was never written throws KeyNotFoundException. The type argument is
            // ignored here too.
            return dataBase[name];
        }

        public string GetObjectFromDataBase( string name )
        {
            object value = dataBase[name];
            // For example, name "level" with the string "3" gives "level = 3 (System.String)". A
            // stored null would make GetType throw.
            return name + " = " + value + " (" + value.GetType() + ")";
        }
    }

    public class Program
    {
        public static void Main( string[] args )
        {
            Hashtable properties = new Hashtable();
            // Port 0 lets the operating system pick a free port, so the URL is read back from the
            // channel rather than built by hand.
            properties["port"] = 0;
            properties["bindTo"] = "127.0.0.1";
            properties["machineName"] = "127.0.0.1";
            TcpChannel channel = new TcpChannel( properties, null, null );
            ChannelServices.RegisterChannel( channel, false );
            RemotingServices.Marshal( new ClientControl(), "ClientControl" );

            // The server's side, through the library alone.
            ClientInfos clientInfos = new ClientInfos( "RemoteControl.exe", new Uri( channel.GetUrlsForUri( "ClientControl" )[0] ) );
            Console.WriteLine( "server: client " + clientInfos.Name + " at " + clientInfos.Uri );
            IClientControl clientControl = clientInfos.ClientControl;
            clientControl.ConnectTo( new ServerInfos( new IPEndPoint( IPAddress.Parse( "127.0.0.1" ), 8090 ) ) );
            clientControl.DebugLogs = true;
            Console.WriteLine( "server: DebugLogs " + clientControl.DebugLogs );
            foreach ( string arg in args )
            {
                // A limit of 2 keeps any later '=' in the value, so "a=b=c" gives "a" and "b=c".
                // An argument with no '=' yields one element, and pair[1] then throws
                // IndexOutOfRangeException.
                string[] pair = arg.Split( new char[] { '=' }, 2 );
                clientControl.WritePropertyFromDataBase( pair[0], typeof(string), pair[1] );
                Console.WriteLine( "server: read " + pair[0] + " = " + clientControl.ReadPropertyFromDataBase( pair[0], typeof(string) ) );
                Console.WriteLine( "server: object " + clientControl.GetObjectFromDataBase( pair[0] ) );
            }
            ChannelServices.UnregisterChannel( channel );
        }
    }
}
