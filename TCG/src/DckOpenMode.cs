/// <summary>
/// How the deck detail screen is opened (DeckDetailData.deckType: 0 an own deck, 1 an arena deck);
/// DOM_VIEW_OTHER shows a deck that another player shared, with the button to collect it.
/// </summary>
public enum DckOpenMode
{
    DOM_VIEW_OTHER = 3,
}
