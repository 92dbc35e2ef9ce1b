// Stand-in for the game's servers: the decks. Decks 1-4 attack, 5 defends (GameEnum.DefTeamID); a deck
// holds up to TeamMaxNum cards of the card bag, each once, one of them the captain. Saved on the account, so the
// next login's SendCardArrayInfo shows them again.
using System.Collections.Generic;
using System.Linq;

public partial class Session
{
    private const int CardBag = 2, DefDeck = 5, TeamMaxNum = 6;

    private void SendDeck(uint deckID)
    {
        CardArrayCardInfoMap deck;
        if (!Player.Decks.TryGetValue(deckID, out deck)) deck = new CardArrayCardInfoMap();
        Send(ProtocolGame_METHOD.uMethodID_UpdateCardArrayInfo, o => { o.WriteInt((int)deckID); CardArrayCardInfoMap.Write(o, deck); });
    }

    // the deck of those card slots in that order (-1 an empty place), the captain kept when still in it, else the first
    private int SetDeck(uint deckID, IList<int> slots)
    {
        List<int> cards = slots.Where(s => s >= 0).ToList();
        if (cards.Count == 0 || cards.Count > TeamMaxNum || cards.Distinct().Count() != cards.Count
            || cards.Any(s => !Player.Cards.Any(c => c.slot == s)))
            return EServerErrorType.GameObjectNotExist;
        CardArrayCardInfoMap old;
        uint captain = Player.Decks.TryGetValue(deckID, out old) && old.Values.Any(c => c.isCaptain && cards.Contains((int)c.slot))
            ? old.Values.First(c => c.isCaptain).slot : (uint)cards[0];
        CardArrayCardInfoMap deck = new CardArrayCardInfoMap();
        foreach (int slot in cards) deck[(uint)deck.Count] = new SCardArrayCardInfo { slot = (uint)slot, isCaptain = slot == captain };
        Player.Decks[deckID] = deck;
        return EServerErrorType.EST_NO_ERROR;
    }

    // linktoCardArray(srcBagID, srcSlots, dstDeckID, dstPlaces, mineID): the deck's cards, place by place
    [Handles(ProtocolGame_METHOD.uMethodID_linktoCardArray)]
    private void LinktoCardArray(Packet p)
    {
        uint bagID = p.ReadUint();
        vectorInt slots, places;
        vectorInt.Read(p, out slots);
        byte deckID = p.ReadByte();
        vectorInt.Read(p, out places);
        long mine = p.ReadLong();
        if (Player == null) return;
        int result = mine != 0 ? OccupyMine(mine, slots.Cast<int>())
            : bagID != CardBag || deckID < 1 || deckID > DefDeck ? EServerErrorType.GameObjectNotExist
            : SetDeck(deckID, slots.Cast<int>().ToList());
        if (result == EServerErrorType.EST_NO_ERROR && mine == 0) SendDeck(deckID);
        Send(ProtocolGame_METHOD.uMethodID_linktoCardArrayResult, o => EServerErrorType.Write(o, result));
    }

    // UnEquipCardArray(deckID, cardSlot): the card leaves the deck; the last card stays
    [Handles(ProtocolGame_METHOD.uMethodID_UnEquipCardArray)]
    private void UnEquipCardArray(Packet p)
    {
        byte deckID = p.ReadByte();
        uint slot = p.ReadUint();
        if (Player == null) return;
        List<SItemInfo> deck = Player.Deck(deckID);
        int result = deck.Count > 1 && deck.Any(c => c.slot == slot)
            ? SetDeck(deckID, deck.Where(c => c.slot != slot).Select(c => c.slot).ToList()) : EServerErrorType.GameObjectNotExist;
        if (result == EServerErrorType.EST_NO_ERROR) SendDeck(deckID);
        Send(ProtocolGame_METHOD.uMethodID_UnEquipCardArrayResult, o => EServerErrorType.Write(o, result));
    }

    // selectCaptainCard(deckID, place)
    [Handles(ProtocolGame_METHOD.uMethodID_selectCaptainCard)]
    private void SelectCaptainCard(Packet p)
    {
        uint deckID = (uint)p.ReadInt();
        uint place = (uint)p.ReadInt();
        if (Player == null) return;
        CardArrayCardInfoMap deck;
        int result = Player.Decks.TryGetValue(deckID, out deck) && deck.ContainsKey(place) ? EServerErrorType.EST_NO_ERROR : EServerErrorType.GameObjectNotExist;
        if (result == EServerErrorType.EST_NO_ERROR)
        {
            foreach (KeyValuePair<uint, SCardArrayCardInfo> kv in deck) kv.Value.isCaptain = kv.Key == place;
            SendDeck(deckID);
        }
        Send(ProtocolGame_METHOD.uMethodID_selectCaptainCardResult, o => EServerErrorType.Write(o, result));
    }

    // selectDefCardArray(deckID): that attack deck defends too
    [Handles(ProtocolGame_METHOD.uMethodID_selectDefCardArray)]
    private void SelectDefCardArray(Packet p)
    {
        uint deckID = (uint)p.ReadInt();
        if (Player == null) return;
        List<SItemInfo> deck = Player.Deck(deckID);
        int result = SetDeck(DefDeck, deck.Select(c => c.slot).ToList());
        if (result == EServerErrorType.EST_NO_ERROR) SendDeck(DefDeck);
        Send(ProtocolGame_METHOD.uMethodID_selectDefCardArrayResult, o => EServerErrorType.Write(o, result));
    }

    // selectMaxPowerCardArray(): deck 1 becomes the strongest cards, by rarity, star and level
    [Handles(ProtocolGame_METHOD.uMethodID_selectMaxPowerCardArray)]
    private void SelectMaxPowerCardArray(Packet p)
    {
        if (Player == null) return;
        Table cards = Tables.Get("card.General");
        List<int> best = Player.Cards.Where(c => cards.Find(c.ID) != null)
            .OrderByDescending(c => cards.Int(cards.Find(c.ID), "Rarity")).ThenByDescending(c => c.level)
            .Take(TeamMaxNum).Select(c => c.slot).ToList();
        int result = SetDeck(1, best);
        vectorInt slots = new vectorInt();
        foreach (int slot in best) slots.Add(slot);
        if (result == EServerErrorType.EST_NO_ERROR) SendDeck(1);
        Send(ProtocolGame_METHOD.uMethodID_selectMaxPowerCardArrayResult, o => { vectorInt.Write(o, slots); EServerErrorType.Write(o, result); });
    }
}
