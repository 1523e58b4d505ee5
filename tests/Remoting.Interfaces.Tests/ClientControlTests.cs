/*
 * An xUnit test that publishes an IClientControl on a loopback TCP channel and checks that
 * ClientInfos, given its URL, returns a transparent proxy that forwards calls to that object.
 * ClientProgram records the ServerInfos passed to ConnectTo and holds a DebugLogs flag, so the
 * test can compare what arrived with what was sent. Its database methods throw
 * NotSupportedException and are not exercised. The channel is registered before marshalling. The
 * finally block disconnects the object and unregisters the channel, so the "ClientControl" URI and
 * the port do not outlive the test.
 */
using System;
using System.Collections;
using System.Net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Xunit;

namespace Remoting.Interfaces.Tests
{
    public class ClientControlTests
    {
        // Plays the client program that publishes its IClientControl.
        private class ClientProgram : MarshalByRefObject, IClientControl
        {
            private ServerInfos serverInfos;
            private bool debugLogs;

            #region Properties

            public ServerInfos ServerInfos
            {
                get { return serverInfos; }
            }

            public bool DebugLogs
            {
                get { return debugLogs; }
                set { debugLogs = value; }
            }

            #endregion

            public void ConnectTo( ServerInfos serverInfos )
            {
                this.serverInfos = serverInfos;
            }

            public void WritePropertyFromDataBase( string name, Type type, object value )
            {
                throw new NotSupportedException();
            }

            public object ReadPropertyFromDataBase( string name, Type type )
            {
                throw new NotSupportedException();
            }

            public string GetObjectFromDataBase( string name )
            {
                throw new NotSupportedException();
            }
        }

        [Fact]
        public void ClientControlReachesTheClientProgram()
        {
            Hashtable properties = new Hashtable();
            // Port 0 lets the system choose a free port, so the URL comes from
            // channel.GetUrlsForUri below.
            properties["port"] = 0;
            properties["bindTo"] = "127.0.0.1";
            properties["machineName"] = "127.0.0.1";
            TcpChannel channel = new TcpChannel( properties, null, null );
            ChannelServices.RegisterChannel( channel, false );
            ClientProgram program = new ClientProgram();
            try
            {
                RemotingServices.Marshal( program, "ClientControl" );
                ClientInfos clientInfos = new ClientInfos( "Client.exe", new Uri( channel.GetUrlsForUri( "ClientControl" )[0] ) );
                Assert.Equal( "127.0.0.1", clientInfos.Uri.Host );

                IClientControl clientControl = clientInfos.ClientControl;
                Assert.True( RemotingServices.IsTransparentProxy( clientControl ) );
                // A second read returning the same instance shows that ClientInfos keeps one proxy
                // rather than creating a new one on each access.
                Assert.Same( clientControl, clientInfos.ClientControl );

                IPEndPoint server = new IPEndPoint( IPAddress.Parse( "127.0.0.1" ), 8090 );
                clientControl.ConnectTo( new ServerInfos( server ) );
                // program.ServerInfos is read directly, not through the proxy, so equality shows
                // that the call reached the published object with the endpoint intact.
                Assert.Equal( server, program.ServerInfos.IPEndPoint );

                clientControl.DebugLogs = true;
                // Both the set and the get go through the proxy, so this checks the property in
                // both directions.
                Assert.True( clientControl.DebugLogs );
            }
            finally
            {
                RemotingServices.Disconnect( program );
                ChannelServices.UnregisterChannel( channel );
            }
        }
    }
}
