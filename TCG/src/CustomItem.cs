/// <summary>
/// A cell template of a CustomGrid (the shop's buy cells); the grid clones it and fills each clone
/// through its onRefreshItem.
/// </summary>
public class CustomItem : TemplateBase
{
}
