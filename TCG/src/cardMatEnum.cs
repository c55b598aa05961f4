/// <summary>
/// How Prerender.CreateCardTex hands back a baked card (its type argument): SmallCost, the small
/// reward card of a chapter, takes the default, a pooled render texture (type 0).
/// </summary>
public static class cardMatEnum
{
    public const int SmallCost = 0;
}
