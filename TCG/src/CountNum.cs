/// <summary>
/// Whether a Difficult stage has attempts left (TemplatePVEReady).
/// </summary>
public enum CountNum
{
    HaveCount,
    NotEnough,
}
