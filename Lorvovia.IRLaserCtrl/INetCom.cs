/*
 * Declares read-write IP address and port properties for implementing types.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Lorvovia.IRLaserCtrl
{
    public interface INetCom
    {
        IPAddress IPAddress { get; set; }
        Int32 Port { get; set; }
    }
}
