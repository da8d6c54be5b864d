// Stand-in for one client connection on the game server: its socket and the account logged in on it.
using System.Net.Sockets;

public class ServerSession
{
    public Socket socket;
    public ServerAccount account;
}
