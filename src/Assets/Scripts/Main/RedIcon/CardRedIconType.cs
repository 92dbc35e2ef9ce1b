// What a card's red dot watches.
public enum CardRedIconType
{
    Evolve,
    Level,
    Skill,
    CardEquipmentAll,
    Upgrade_Evolve_Skill,
}
