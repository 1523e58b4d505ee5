/*
 * Remote control surface a client exposes, obtained by ClientInfos as a proxy from the client's
 * URI; through it a caller can connect the client to a server, toggle debug logging and read or
 * write named database properties.
 */
using System;

namespace Remoting.Interfaces
{
    public interface IClientControl
    {
        void ConnectTo( ServerInfos serverInfos );

        bool DebugLogs
        {
            get;
            set;
        }
        void WritePropertyFromDataBase( string name , Type type , object value );
        object ReadPropertyFromDataBase( string name, Type type );
        string GetObjectFromDataBase( string name );
    }
}
