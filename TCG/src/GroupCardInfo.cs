/*
 * Holds a card ID and how many copies of that card.
 */
using UnityEngine;

public class GroupCardInfo
{
    public int n_cardId;
    public int n_cardNum;

    void Start()
    {

    }
}
