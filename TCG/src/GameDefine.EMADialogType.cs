public partial class GameDefine
{
    /// <summary>
    /// The kinds of role data that are handed to the sign-in platform.
    /// </summary>
    public enum EMADialogType
    {
        CHANGEROLE,
    }
}
