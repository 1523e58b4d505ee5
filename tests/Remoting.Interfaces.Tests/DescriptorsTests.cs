/*
 * Tests that the descriptor types keep their field values through a BinaryFormatter round trip,
 * and checks ClientInfos equality and DebugLogsItem's total and text. RoundTrip serializes a value
 * into a memory stream and deserializes a copy. NewDebugLogsItem supplies one fixed item whose
 * counters are reused by two of the tests.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace Remoting.Interfaces.Tests
{
    public class DescriptorsTests
    {
        // The formatter that the TCP channel uses.
        private static T RoundTrip<T>( T value )
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using ( MemoryStream stream = new MemoryStream() )
            {
                formatter.Serialize( stream, value );
                // The stream must be rewound first; otherwise Deserialize would start at the end,
                // where there is nothing to read.
                stream.Position = 0;
                return (T)formatter.Deserialize( stream );
            }
        }

        private static DebugLogsItem NewDebugLogsItem()
        {
            DebugLogsItem item = new DebugLogsItem( "Load", "Level loaded" );
            item.Time = new DateTime( 2026, 12, 11, 14, 5, 9 );
            // The counters 1, 20, 300 and 4000 sit in different digit places, so a total of 4321
            // shows that each one is added exactly once.
            item.MemoryInstance = 1;
            item.MemoryRaw = 20;
            item.MemoryString = 300;
            item.MemoryOther = 4000;
            return item;
        }

        [Fact]
        public void DescriptorsCrossByValue()
        {
            IPEndPoint endPoint = new IPEndPoint( IPAddress.Parse( "127.0.0.1" ), 8090 );
            ApplicationInfos application = RoundTrip( new ApplicationInfos( "Server", endPoint ) );
            Assert.Equal( "Server", application.Name );
            Assert.Equal( endPoint, application.IPEndPoint );

            DebugLogsItem debugLogsCopy = RoundTrip( NewDebugLogsItem() );
            // Each element is compared with Equals on its boxed value, and a boxed int never
            // equals a boxed long. So 1L and the other long literals pin the counters to long.
            Assert.Equal( new object[] { "Load", "Level loaded", new DateTime( 2026, 12, 11, 14, 5, 9 ), 1L, 20L, 300L, 4000L },
                new object[] { debugLogsCopy.Section, debugLogsCopy.Text, debugLogsCopy.Time, debugLogsCopy.MemoryInstance,
                    debugLogsCopy.MemoryRaw, debugLogsCopy.MemoryString, debugLogsCopy.MemoryOther } );

            MemoryLogsItem memoryLogsCopy = RoundTrip( new MemoryLogsItem( 5, 6, true, 7, new IntPtr( 8 ), "Player" ) );
            // The literal types fix the field types: TraceSize as long, Activity as byte and Size
            // as int.
            Assert.Equal( new object[] { 5L, (byte)6, true, 7, new IntPtr( 8 ), "Player" },
                new object[] { memoryLogsCopy.TraceSize, memoryLogsCopy.Activity, memoryLogsCopy.IsData, memoryLogsCopy.Size,
                    memoryLogsCopy.Pointer, memoryLogsCopy.ClassName } );

            ClientInfos client = new ClientInfos( "Client.exe", new Uri( "tcp://127.0.0.1:8091/ClientControl" ) );
            client.Buffer[0] = 1;
            client.MemoryStream.WriteByte( 1 );
            ClientInfos clientCopy = RoundTrip( client );
            Assert.Equal( "Client.exe", clientCopy.Name );
            Assert.Equal( client.Uri, clientCopy.Uri );
            // Although Buffer and MemoryStream were written before the trip, the copy has 16384
            // zero bytes and an empty stream, so neither crosses. The Assert.Same checks show that
            // each property returns the same instance on every read of the copy.
            Assert.Equal( new byte[16384], clientCopy.Buffer );
            Assert.Same( clientCopy.Buffer, clientCopy.Buffer );
            Assert.Equal( 0, clientCopy.MemoryStream.Length );
            Assert.Same( clientCopy.MemoryStream, clientCopy.MemoryStream );
        }

        [Fact]
        public void ClientInfosEqualsTheSameProgramOnTheSameHost()
        {
            ClientInfos client = new ClientInfos( "bin/Client.exe", new Uri( "tcp://host-a:8091/ClientControl" ) );
            // These match despite a different directory, a missing ".exe", another port and
            // another object URI. The false cases show that the host and the program name decide
            // equality.
            Assert.True( client.Equals( new ClientInfos( "Client", new Uri( "tcp://host-a:8092/Other" ) ) ) );
            Assert.False( client.Equals( new ClientInfos( "Client.exe", new Uri( "tcp://host-b:8091/ClientControl" ) ) ) );
            Assert.False( client.Equals( new ClientInfos( "Editor.exe", new Uri( "tcp://host-a:8091/ClientControl" ) ) ) );
            // An argument that is not a ClientInfos gives false rather than an exception.
            Assert.False( client.Equals( "Client" ) );
        }

        [Fact]
        public void DebugLogsItemTotalsItsCountersAndPrintsTextAndTime()
        {
            DebugLogsItem item = NewDebugLogsItem();
            Assert.Equal( 4321, item.MemoryTotal );
            // The text and the long time string are joined by ';', and Section is left out.
            Assert.Equal( "Level loaded;" + item.Time.ToLongTimeString(), item.ToString() );
        }
    }
}
