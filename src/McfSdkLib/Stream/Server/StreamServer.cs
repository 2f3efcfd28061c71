using McfSdkLib.Session;

namespace McfSdkLib.Stream.Server
{
    public interface IStreamServer
    {
    }

    /// <summary>
    /// Stream server over the sessions of the session manager; it offers no operation yet.
    /// </summary>
    public class StreamServer : IStreamServer
    {
        private readonly SessionManager sessionManager;

        public StreamServer(SessionManager sessionManager)
        {
            this.sessionManager = sessionManager;
        }
    }
}
