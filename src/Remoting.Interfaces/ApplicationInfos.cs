/*
 * Serializable pair of an application name and its IP endpoint, both set at construction and
 * replaceable through setters; being marked Serializable, it travels across a remoting boundary by
 * value, carrying both fields.
 */
using System;
using System.Net;

namespace Remoting.Interfaces
{
    [Serializable]
    public class ApplicationInfos
    {
        private string name;
        private IPEndPoint ipEndPoint;

        public ApplicationInfos( string name,IPEndPoint ipEndPoint )
        {
            this.name = name;
            this.ipEndPoint = ipEndPoint;
        }

        #region Properties
        
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public IPEndPoint IPEndPoint
        {
            get { return ipEndPoint; }
            set { ipEndPoint = value; }
        }

        #endregion
    }
}
