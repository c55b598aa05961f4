/// <summary>
/// Base player class that records only which player type it is.
/// </summary>
public class IPlayer
{
	public GameDefine.PLAYER_TYPE	m_playerType;//PLAYER类型

	public IPlayer()
	{
	}
}
