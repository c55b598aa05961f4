public partial class MainTeachInfo
{
    /// <summary>
    /// Screens that report their opening to the main tutorial (TeachManager's OPEN_LAYOUT_UI step
    /// value); the number in each name is the value.
    /// </summary>
    public enum UI_TYPE
    {
        COMPETEUI_3 = 3,
        COMPETEUI_52 = 52,
        COMPETEUI_54 = 54,
    }
}
