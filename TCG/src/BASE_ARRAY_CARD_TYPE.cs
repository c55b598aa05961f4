/// <summary>
/// Kind of a card shown in the deck-building list (BaseArrayCard.m_baseCardType); the scripts set
/// and read no value of it, so it holds none.
/// </summary>
public enum BASE_ARRAY_CARD_TYPE
{
}
