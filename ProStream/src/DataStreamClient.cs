/*
 * Pushes now-playing metadata to a TCP endpoint. Each changed update stores the values in the base
 * fields, opens a fresh connection through ProStreamClient, sends the XML document as UTF-8 bytes
 * and disconnects again, so no connection is held between updates.
 */
using System.Text;
using Solrovan.Sys;

namespace Solrovan
{
    public class DataStreamClient
        : DataStream
    {
        ////////////////////////////////////////////////////////////////////////////
        //fields                                                                  //
        ////////////////////////////////////////////////////////////////////////////

        #region fields

        private ProStreamClient proStreamClient;
        #endregion

        ////////////////////////////////////////////////////////////////////////////
        //construction / destruction                                              //
        ////////////////////////////////////////////////////////////////////////////

        #region construction / destruction

        public DataStreamClient(string host, int port)
        {
            proStreamClient = new ProStreamClient(host, port);
        }

        #endregion

        ////////////////////////////////////////////////////////////////////////////
        //properties                                                              //
        ////////////////////////////////////////////////////////////////////////////

        #region properties

        #endregion

        ////////////////////////////////////////////////////////////////////////////
        //public methods                                                          //
        ////////////////////////////////////////////////////////////////////////////

        #region public methods
        public override void UpdateMetadata(string artist, string title, string artist_web = null, string title_web = null)
        {
            // Skips duplicates by comparing against the stored fields, which start as empty
            // strings. A null web argument differs from an empty one, so the first call with
            // default arguments still goes through. Example: calling UpdateMetadata("A","T") twice
            // sends only once.
            if (Title == title && Artist == artist && ArtistWeb == artist_web && TitleWeb == title_web)
                return;

            // Values are stored before connecting, so if the connect or the send fails, a later
            // call with the same values returns at the duplicate check and is not resent.
            base.UpdateMetadata(artist, title, artist_web, title_web);

            if (proStreamClient.Connect() == false)
            {
                DebugLog.DoDbgLog("ProStreamPlugin", 
                    "SendMetadataToProStream", "Could not connected with ProStream", EVT_LOG_TYPE.EVT_ERROR);
                return;
            }

            StringBuilder sb = GetMetadata();
            
            byte[] buffer = Encoding.UTF8.GetBytes(sb.ToString());
            
            if (proStreamClient.SendData(buffer) == false)
                DebugLog.DoDbgLog("ProStreamPlugin", "SendMetadataToProStream",
                    "SendData return false", EVT_LOG_TYPE.EVT_ERROR);
                        
            // Reached after a failed send as well, so the socket is released on every path that
            // connected.
            proStreamClient.Disconnect();
        }

        #endregion

        ////////////////////////////////////////////////////////////////////////////
        //private methods                                                         //
        ////////////////////////////////////////////////////////////////////////////

        #region private methods

        #endregion
    }
}
