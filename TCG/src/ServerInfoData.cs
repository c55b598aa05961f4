/*
 * Describes one game server as reactive fields, with one shared empty instance returned wherever
 * no server applies.
 */
using TCG;

public partial class ServerInfoData : DataContainer
{
    [InjectData] public StrDataHandler name;

    [InjectData] public StrDataHandler host;

    [InjectData] public NumDataHandler<int> port;

    [InjectData] public NumDataHandler<int> id;

    [InjectData] public NumDataHandler<int> weight;

    [InjectData] public NumDataHandler<int> playerNum;

    public static readonly ServerInfoData EMPTY = new ServerInfoData();

    public override bool Equals(object obj)
    {
        var other = obj as ServerInfoData;
        if (other == null)
        {
            return false;
        }

        // Two servers with the same host and port are equal even as different objects; any other
        // pair falls back to the base check.
        if (other.host.Value == this.host.Value)
            if (other.port.Value == this.port.Value)
        {
                    return true;
        }

        return base.Equals(obj);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
}
