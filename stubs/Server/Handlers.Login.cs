// Stand-in for the game's servers, login area: a connection the server loses (reset, as when the
// network drops), so the client's next request finds itself offline.
using System.Net.Sockets;

namespace Server
{
    public partial class StubServer
    {
        /// <summary>Resets the player's current connection; its login stays with the account. False if not connected.</summary>
        public bool Drop(string userName)
        {
            lock (gate)
            {
                Account a = FindAccount(userName);
                if (a == null || a.session == null) return false;
                ((NetworkStream)a.session.stream).Socket.Close(0);
                a.session.Close();
                a.session = null;
                return true;
            }
        }
    }
}
