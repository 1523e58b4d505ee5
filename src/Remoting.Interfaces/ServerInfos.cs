/*
 * Serializable wrapper around a server's IP endpoint, the argument that IClientControl.ConnectTo
 * takes.
 */
using System;
using System.Net;

namespace Remoting.Interfaces
{
    [Serializable]
    public class ServerInfos
    {
        private IPEndPoint ipEndPoint;

        public ServerInfos(IPEndPoint ipEndPoint)
        {
            // Stored as given; a null endpoint is not rejected.
            this.ipEndPoint = ipEndPoint;
        }

        #region Properties

        public IPEndPoint IPEndPoint
        {
            get { return ipEndPoint; }
            set { ipEndPoint = value; }
        }

        #endregion
    }
}
