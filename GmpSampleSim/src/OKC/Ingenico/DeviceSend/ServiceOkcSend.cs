/*
 * Client side of a JSON exchange with a local service: ServisConnect opens a TCP connection from a
 * loopback address to port 3838 on loopback, and ServerMessageSend writes one serialized
 * ExternalDataGet and reads back one reply. ServisConnect has to succeed before each
 * ServerMessageSend, because the send uses whatever socket the last connect created.
 */
using GmpSampleSim;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace OKC.Ingenico.DeviceSend
{
    public class ServiceOkcSend
    {
        Socket _clientSocket;
        IPEndPoint _clientEndPoint;
        IPEndPoint _serverEndPoint;
        int _serverPort = 3838;


        public ServiceOkcSend()
        {
        }

        /// <summary>
        /// Both directions use Encoding.Default, so the service must encode text the same way.
        /// </summary>
        public ExternalDataGet ServerMessageSend(ExternalDataGet externalData)
        {
            string sendJson = JsonConvert.SerializeObject(externalData);
            byte[] bt = System.Text.Encoding.Default.GetBytes(sendJson);
            _clientSocket.Send(bt);
            byte[] buffer = new byte[4096];
            // The reply has no length prefix, so it is read in chunks until the bytes form one whole
            // JSON object or the service closes the connection.
            var data = new System.IO.MemoryStream();
            ExternalDataGet reply = null;
            int received;
            while (reply == null && (received = _clientSocket.Receive(buffer)) > 0)
            {
                data.Write(buffer, 0, received);
                try { reply = JsonConvert.DeserializeObject<ExternalDataGet>(Encoding.Default.GetString(data.ToArray())); }
                catch (JsonException) { }
            }

            // If the connection closes before a whole object parses, this last attempt on all
            // received bytes lets the JSON error reach the caller.
            return reply ?? JsonConvert.DeserializeObject<ExternalDataGet>(Encoding.Default.GetString(data.ToArray()));
        }

        public bool ServisConnect()
        {
            try
            {
                // Port 0 lets the system pick a free local port.
                _clientEndPoint = new IPEndPoint(IPAddress.Loopback, 0);
                // An earlier socket is closed first, so repeated calls do not leave old
                // connections open.
                _clientSocket?.Close();
                _clientSocket = new Socket(SocketType.Stream, ProtocolType.Tcp);
                _clientSocket.Bind(_clientEndPoint);
                _serverEndPoint = new IPEndPoint(IPAddress.Loopback, _serverPort);
                _clientSocket.Connect(_serverEndPoint);
                return true;
            }
            catch (Exception)
            {
                _clientSocket?.Close();
                return false;
            }

        }
    }

}
