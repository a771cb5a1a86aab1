/*
 * Wraps one TCP socket to a host and port. Connect opens it on demand, SendData and ReceiveData
 * use it only while it reports connected, and Disconnect tears it down so the next Connect builds
 * a new one. ConnectSocket first treats the host as a literal IP address and, if that fails,
 * resolves it through DNS and tries each returned address in order. Failures are logged instead of
 * thrown.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Solrovan.Sys;

namespace Solrovan
{
    public class ProStreamClient
        : DataStream
    {
        ////////////////////////////////////////////////////////////////////////////
        //fields                                                                  //
        ////////////////////////////////////////////////////////////////////////////

        #region fields

        private string Host;
        private int Port;
        /// <summary>
        /// Null while not connected; set by Connect and cleared by Disconnect.
        /// </summary>
        private Socket ConnSocket;

        #endregion
        ////////////////////////////////////////////////////////////////////////////
        //construction / destruction                                              //
        ////////////////////////////////////////////////////////////////////////////

        #region construction / destruction

        public ProStreamClient(string host, int port)
        {
            Host = host;
            Port = port;
        }
        #endregion
        ////////////////////////////////////////////////////////////////////////////
        //public methods                                                          //
        ////////////////////////////////////////////////////////////////////////////

        #region public methods

        public bool Connect()
        {
            // Reuses a live socket, so repeated Connect calls without Disconnect do not open extra
            // connections.
            if (IsConnected)
                return true;

            ConnSocket = ConnectSocket();
            return IsConnected;
        }

        /// <summary>
        /// Socket.Connected reflects the state as of the last socket operation, so a peer that has
        /// gone away may still read as connected until a send or receive fails.
        /// </summary>
        public bool IsConnected => ConnSocket != null && ConnSocket.Connected;

        public void Disconnect()
        {
            if (ConnSocket != null)
            {
                try
                {
                    // Shutdown can throw when the peer has already dropped the connection; the
                    // exception is swallowed so that Close and the reset to null still run.
                    ConnSocket.Shutdown(SocketShutdown.Both);
                }
                catch (SocketException)
                {
                    // ignored
                }
                ConnSocket.Close();
                ConnSocket = null;
            }
        }
        #endregion
        ////////////////////////////////////////////////////////////////////////////
        //private methods                                                         //
        ////////////////////////////////////////////////////////////////////////////

        #region private methods

        private Socket ConnectSocket()
        {
            Socket currSock = null;
            string errors = string.Empty;

            try
            {
                // IPAddress.Parse throws on a host name, so a name always lands in the catch below
                // and falls through to the DNS path after its parse error has been logged.
                IPEndPoint ipe1 = new IPEndPoint(
                    IPAddress.Parse(Host), 
                    Port);

                Socket s1 = new Socket(ipe1.AddressFamily, 
                    SocketType.Stream, 
                    ProtocolType.Tcp);

                s1.Connect(ipe1);

                if (s1.Connected)
                    currSock = s1;
                
            }
            catch (Exception e1)
            {
                errors += $"ConnectSocket Exception. {e1.Message}\n";
            }

            if (string.IsNullOrEmpty(errors) == false)
                DebugLog.DoDbgLog("ProStreamPlugin", "Connect", errors, EVT_LOG_TYPE.EVT_ERROR);

            
            if (currSock != null)
                return currSock;

            IPHostEntry ipe2 = null;

            try
            {
                ipe2 = Dns.GetHostEntry(Host);
            }
            catch
            {
                // ignored
            }

            // GetHostEntry failures are swallowed above and leave ipe2 null, so this is the single
            // log entry for an unresolvable host.
            if (ipe2 == null)
            {
                DebugLog.DoDbgLog("ProStreamPlugin", "Connect", "Can`t resolve a host name or IP address to IPHostEntry instance", EVT_LOG_TYPE.EVT_ERROR);
                return null;
            }

            errors = string.Empty;

            // Example: for a name resolving to two addresses where only the second accepts, the
            // first attempt records its error, then the second connects and clears the errors so
            // nothing is logged.
            foreach (IPAddress ipPointer in ipe2.AddressList)
            {
                IPEndPoint itemIpe2 = new IPEndPoint(ipPointer, Port);

                Socket s2 = new Socket(
                    itemIpe2.AddressFamily,
                    SocketType.Stream,
                    ProtocolType.Tcp);
                
                try {s2.Connect(itemIpe2);} 
                catch (Exception e2)
                {
                    errors += $"ConnectSocket Exception. {e2.Message}\n";
                }

                if (s2.Connected == false)
                    continue;

                currSock = s2;
                errors = string.Empty;
                break;

            }


            if (string.IsNullOrEmpty(errors) == false)
                DebugLog.DoDbgLog("ProStreamPlugin", "Connect", errors, EVT_LOG_TYPE.EVT_ERROR);

            // Null when every address failed or the address list was empty.
            return currSock;
        }
        #endregion

        //send to client side
        public bool SendData(byte[] buffer)
        {
            if (IsConnected == false)
                return false;

            try
            {
                // Blocking send of the whole buffer; any exception is logged and reported as false
                // instead of propagating.
                ConnSocket.Send(buffer);
            }
            catch (Exception e1)
            {
                DebugLog.DoDbgLog("ProStreamPlugin", "SendData", e1.Message, EVT_LOG_TYPE.EVT_ERROR);
                return false;
            }
            
            return true;
        }
     
        //get to client side
        public byte[] ReceiveData()
        {
            // Always returns this 1024-byte buffer. It is all zeros when not connected or when
            // Receive throws, and any bytes past what Receive filled also stay zero.
            byte[] recvBytes = new byte[1024];
            if (IsConnected == false)
                return recvBytes;
                
            try
            {
                ConnSocket.Receive(recvBytes); 
            }
            catch (Exception e1)
            {
                DebugLog.DoDbgLog("ProStreamPlugin", "ReceiveData", e1.Message, EVT_LOG_TYPE.EVT_ERROR);
            }

            return recvBytes;
        }
    }
}
