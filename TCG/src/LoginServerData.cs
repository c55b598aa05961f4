/*
 * Keeps the server list shown at login, plus two indices into it: the selected server and the last
 * server used. An index of -1 means no server. Selecting stores the position IndexOf reports for
 * the given server. The two lookups return the shared EMPTY instance for an index of -1 or one
 * past the list end. The two text helpers colour a server's name and status by its weight.
 */
using TCG;
using UniRx;

// 用于服务器列表的数据结构
public class LoginServerData : DataContainer
{
    [InjectData] public ListDataHandler<ServerInfoData> serverList;

    [InjectData] public NumDataHandler<int> curServerIdx;

    [InjectData] public NumDataHandler<int> lastServerIdx;
    [InjectData] public StrDataHandler state;
    
    public void SelectServer(ServerInfoData serverData)
    {
        // If IndexOf reports -1 for a server not in the list, the selection becomes -1, which
        // every getter here treats as nothing selected.
        curServerIdx.Value = serverList.Value.IndexOf(serverData);
    }

    public bool IsCurrent(ServerInfoData serverData)
    {
        // The -1 test stops a server that is missing from the list from counting as current, since
        // both sides would otherwise be -1.
        return curServerIdx.Value != -1
               && serverList.Value.IndexOf(serverData) == curServerIdx.Value;
    }

    public ServerInfoData CurrServerInfo
    {
        get
        {
            // The bounds check covers a list that shrank after the index was stored; an index out
            // of range gives EMPTY instead of throwing.
            if (curServerIdx.Value != -1 
                && curServerIdx.Value < serverList.Value.Count)
            {
                return serverList.Value[curServerIdx.Value];
            }
            
            return ServerInfoData.EMPTY;
        }
    }

    public ServerInfoData LastServerInfo
    {
        get
        {
            // Same rules as CurrServerInfo, applied to the last-used index.
            if (lastServerIdx.Value != -1
                && lastServerIdx.Value < serverList.Value.Count)
            {
                return serverList.Value[lastServerIdx.Value];
            }

            return ServerInfoData.EMPTY;
        }
    }

    public string GetServerName(ServerInfoData serverData)
    {
        string name = serverData.name.Value;
        // Weights 1 to 4 pick a colour prefix and slot 0 of the array is never read. For example,
        // weight 3 gives the COLOR_DEEPRED prefix plus the name. Any other weight returns the bare
        // name.
        if (serverData.weight.Value >= 1 && serverData.weight.Value <= 4)
        {
            var colorArray = new GameDefine.COLOR_TYPE[]
            {
                GameDefine.COLOR_TYPE.COLOR_WHITE,
                GameDefine.COLOR_TYPE.COLOR_DEEPGREEN,
                GameDefine.COLOR_TYPE.COLOR_DEEPGREEN,
                GameDefine.COLOR_TYPE.COLOR_DEEPRED,
                GameDefine.COLOR_TYPE.COLOR_GRAY,
            };
            string pre = GameDefine.GetColorStr(colorArray[serverData.weight.Value]);
            name = pre + serverData.name.Value;
        }

        return name;
    }

    public string GetServerState(ServerInfoData serverData)
    {
        string state = string.Empty;
        if (serverData.weight.Value >= 1 && serverData.weight.Value <= 4)
        {
            var colorArray = new GameDefine.COLOR_TYPE[]
            {
                GameDefine.COLOR_TYPE.COLOR_WHITE,
                GameDefine.COLOR_TYPE.COLOR_DEEPGREEN,
                GameDefine.COLOR_TYPE.COLOR_DEEPGREEN,
                GameDefine.COLOR_TYPE.COLOR_DEEPRED,
                GameDefine.COLOR_TYPE.COLOR_GRAY,
            };
            string pre = GameDefine.GetColorStr(colorArray[serverData.weight.Value]);

            // Uses the same weight-to-colour table as GetServerName, and the weight also picks a
            // message. For example, weight 2 gives the deep green prefix plus message 2001.
            // Weights outside 1 to 4 give an empty string.
            int[] messageIDArray = new int[]
            {
                0, 2000, 2001, 2002, 2003,
            };
            state = pre + MessageManager.Instance.GetMessageInfo(messageIDArray[serverData.weight.Value]);
        }

        return state;
    }
}
