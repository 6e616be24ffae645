/*
 * Takes each file in an upload post, splits it into a fixed 16-byte header and the remaining
 * bytes, and queues both on the thread pool, so the page responds without waiting for that
 * processing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Threading;


namespace EvnoLor.ServerSideCatcherAndViewer
{
    public partial class CatchIncomingClientLogs : System.Web.UI.Page
    {

        #region Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            foreach (string inputTagName in Request.Files.AllKeys)
            {
                HttpPostedFile clientFile = Request.Files[inputTagName];
                // A file shorter than 16 bytes can't hold the header, so it is skipped.
                if (clientFile == null || clientFile.ContentLength < 16)
                {
                    continue;
                }
                byte[] hdr = new byte[16];
                clientFile.InputStream.Read(hdr, 0, 16);
                // A 100-byte file yields a 16-byte header and an 84-byte remainder.
                byte[] user_session = new byte[clientFile.ContentLength - 16];
                clientFile.InputStream.Read(user_session, 0, clientFile.ContentLength - 16);
                byte[][] workPiece = { hdr, user_session };

                ThreadPool.QueueUserWorkItem(new WaitCallback((new FileUploadProcessor()).SaveUserSessionToDatabase), workPiece);               
            }
        }
        #endregion

    }
}
