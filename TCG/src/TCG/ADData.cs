namespace TCG
{
    /// <summary>
    /// The advert shown on the advert screen.
    /// </summary>
    public class ADData : AdInfo
    {
    }
}
