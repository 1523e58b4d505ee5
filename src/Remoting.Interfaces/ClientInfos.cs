/*
 * Describes a client by name and remoting URI, plus per-connection state kept out of
 * serialization. Only name and uri are serialized; the control proxy, socket, receive buffer and
 * memory stream are absent on a deserialized copy. The proxy, buffer and stream are created lazily
 * on first access, while Socket stays null until a caller assigns it.
 */
using System;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.IO;

namespace Remoting.Interfaces
{
    [Serializable]
    public class ClientInfos
    {
        private string name;
        private Uri uri;
        /// <summary>
        /// These four fields are skipped by the serializer, so a deserialized instance starts with
        /// all of them null.
        /// </summary>
        [NonSerialized]
        private IClientControl clientControl;
        [NonSerialized]
        private Socket socket;
        [NonSerialized]
        private byte[] buffer;
        [NonSerialized]
        private MemoryStream memoryStream;

        public ClientInfos(string name, Uri uri)
        {
            this.name = name;
            this.uri = uri;
        }

        #region Properties

        public string Name
        {
            get { return name; }
        }

        public Uri Uri
        {
            get { return uri; }
        }

        public IClientControl ClientControl
        {
            get 
            {
                if ( clientControl == null )
                {
                    // Builds a proxy for the object at the client's URI and caches it, so later
                    // reads reuse the same proxy.
                    clientControl = Activator.GetObject( typeof(IClientControl), uri.ToString() ) as IClientControl;
                }
                return clientControl;
            }
        }

        public Socket Socket
        {
            get { return socket; }
            set { socket = value; }
        }

        public byte[] Buffer
        {
            get 
            {
                if ( buffer == null )
                {
                    // Allocated once at 16384 bytes and reused for every later access.
                    buffer = new byte[16384];
                }
                return buffer;
            }
        }

        public MemoryStream MemoryStream
        {
            get
            {
                if ( memoryStream == null )
                {
                    memoryStream = new MemoryStream();
                }
                return memoryStream;
            }
        }

        #endregion

        public override bool Equals(object obj)
        {
            if (obj is ClientInfos && 
                Path.GetFileNameWithoutExtension( ((ClientInfos)obj).name ) == Path.GetFileNameWithoutExtension( name ) &&
                ( ((ClientInfos)obj).uri.Host == uri.Host ) )
                return true;
            return false;
        }
    }
}
