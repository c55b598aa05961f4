/// <summary>
/// Card pack kinds (the shop card config's BagType); PreferentialShort is the short-term offer pack,
/// which the shop lists ahead of the others and marks with its sale notice.
/// </summary>
public static class ItemBagType
{
    public const int PreferentialShort = 3;
}
