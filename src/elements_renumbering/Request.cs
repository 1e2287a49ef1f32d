using System.Linq;

namespace elements_renumbering
{
    /// <summary>
    /// Defines an action that the Revit can do
    /// </summary>
    public enum RequestId
    {
        None = 0,
        SRU = 1,
    };

    /// <summary>
    /// Handling requests coming from the user interface
    /// - Access to the request is thread safe.
    /// - To handle data exchange scenario, for example if you need the application to read data
    /// from Revit, the object Request below can be extended to include the data of interest.
    /// </summary>
    public class Request
    {
        /// <summary>
        /// Stored as int because Interlocked.Exchange has no enum overload.
        /// </summary>
        private int m_request = (int)RequestId.None;

        /// <summary>
        /// Atomically reads and resets the request, so each request is handled only once, even if
        /// the event fires again.
        /// </summary>
        public RequestId Take()
        {
            return (RequestId)System.Threading.Interlocked.Exchange(ref m_request, (int)RequestId.None);
        }

        public void Make(RequestId request)
        {
            // Overwrites any pending request rather than queuing it. Only the latest one is kept.
            System.Threading.Interlocked.Exchange(ref m_request, (int)request);
        }
    }
}
