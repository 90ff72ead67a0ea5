// Stand-in for the table's group server: it accepts the connection the client makes once the game
// server has let the player in; the client sends it nothing.
using System;

public class GroupServer : ServerBase
{
    protected override void Handle(Session session, byte type, byte[] body)
    {
        Console.WriteLine("GroupServer: no handler for message " + type);
    }
}
