namespace App
{
    /// <summary>
    /// The four game-server channels, indexed 0 to 3. SocketChannel names them by position.
    /// </summary>
    public enum ChannelId
    {
        CT_TCP = 0,
        CT_UDP = 1,
        CT_AccountTCP = 2,
        CT_AccountUDP = 3,
        First = CT_TCP,
        Second = CT_UDP,
        Third = CT_AccountTCP,
        Fourth = CT_AccountUDP,
    }
}
