// Stand-in for one client connection on the game server: its socket and the account logged in on it.
using System.Collections.Generic;
using System.Net.Sockets;
using RenvoRa;

public class ServerSession
{
    public Socket socket;
    public ServerAccount account;
    // Sent after the answer being written.
    public List<NetMessage> pushes = new List<NetMessage>();
}
