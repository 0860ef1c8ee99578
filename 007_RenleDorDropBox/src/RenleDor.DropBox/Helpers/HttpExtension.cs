using System.Web;
using Microsoft.SharePoint;

namespace RenleDor.DropBox.Helpers
{
  public static class HttpExtension
  {
    /// <summary>
    /// Sends an SPFile to the client and prompts to save the file
    /// </summary>
    /// <param name="response">the effected response object</param>
    /// <param name="file">the effected SPFile</param>
    public static void ForceDownload(this HttpResponse response, SPFile file)
    {
      // Clear discards already buffered page output so only the file bytes are sent.
      response.Clear();
      response.AddHeader("content-disposition", "attachment; filename=" + file.Name);
      response.BinaryWrite(file.OpenBinary());
      response.ContentType = "";
      // End stops the request with a ThreadAbortException, so code after this call never runs.
      response.End();
    }
  }
}
