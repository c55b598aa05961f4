/// <summary>
/// The error code that a confirmed request hands to its callback when it succeeded.
/// </summary>
public static class ErrorCode
{
    public const int SUCCESS = 0;
}
