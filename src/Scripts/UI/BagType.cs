// Bag ids of the card arrays; the PvP team is the defence deck.
public enum BagType
{
    teamDeck = 5, // GameEnum.DefTeamID
}
