public partial class ServerInfoData
{
    /// <summary>
    /// A server's state as its weight holds it (LoginServerData colours and names weights 1 to 4);
    /// FULL, shown grey, can't be chosen or entered.
    /// </summary>
    public enum ServerStatus
    {
        FULL = 4,
    }
}
