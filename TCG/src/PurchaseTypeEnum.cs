/// <summary>
/// What the purchase screen is opened for (UIManager.QuickEntrance of LayoutPurchase: 1 opens the
/// coin tab, any other value the diamond tab); HEART, when a heroine screen runs out of favour
/// hearts, opens it on diamonds.
/// </summary>
public enum PurchaseTypeEnum
{
    HEART = 2,
}
