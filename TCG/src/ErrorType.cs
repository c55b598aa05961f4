/// <summary>
/// Result codes of the game server's login (the errCode of LoginReturn).
/// </summary>
public enum ErrorType
{
    SUCCESS = 0,
    LOGIN_TOKEN_TIMEOUT = 1,
    SERVER_MAINTAINCE = 2,
    MISMATCH_VERSION = 3,
}
