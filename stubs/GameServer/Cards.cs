// Game-server stand-in: the card and deck jobs (MixUserCard, LimitBreakUserCard, ExpandCardBox, ExpandCostumeBox, SetUserDeck,
// AutoUserDeck) and the deck totals (U_DECK_STATUS) they and SetUserDeckMulti give back.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public partial class Endpoints
    {
        // A card gains a level every ExpPerLevel EXP; a limit break raises its LV_MAX by LimitBreakLevels, at most MaxLimitBreaks times.
        const int ExpPerLevel = 100, LimitBreakLevels = 10, MaxLimitBreaks = 4;
        // A box expansion adds BoxStep places, up to M_SYSTEM_LIMIT's LIMIT_VALUE (LIMIT_ID 101 the card box, 201 the costume box).
        const int BoxStep = 5;

        // A card's level from its EXP (up to its LV_MAX), with the EXP the level begins and ends at; its HP, ATT and DEF go from the
        // master's *_INIT at level 1 to its *_INIT_MAX at the master's LV_MAX.
        public static void Grow(JsonData card, JsonData master)
        {
            int lv = Math.Max(1, Math.Min(Wire.Int(card, "LV_MAX"), 1 + Wire.Int(card, "EXP") / ExpPerLevel));
            Wire.Set(card, "LV", lv);
            Wire.Set(card, "LV_BEGIN_EXP", (lv - 1) * ExpPerLevel);
            Wire.Set(card, "LV_END_EXP", lv * ExpPerLevel);
            int steps = Math.Max(1, Wire.Int(master, "LV_MAX") - 1);
            foreach (var k in new[] { "HP", "ATT", "DEF" })
            {
                int init = Wire.Int(master, k + "_INIT"), max = Math.Max(init, Wire.Int(master, k + "_INIT_MAX"));
                Wire.Set(card, k, init + (max - init) * (lv - 1) / steps);
            }
        }

        // Strengthen (MixUserCard) and limit break (LimitBreakUserCard): the base MIX_CARD_ID takes the cards of CARD_ID_LIST, each
        // costing the base's MIX_GET_GOLD; the cards go and their MIX_GET_EXP is added to the base's EXP. A limit break takes copies of
        // the base (same CARD_ID) and raises its LV_MAX and LIMIT_BREAK_COUNT for each. SUCCESS 0 and nothing changed where a card is
        // missing or not allowed, or the player has too few coins.
        void MixCards(bool limitBreak, JsonData args, JsonData user, JsonData values)
        {
            var status = Wire.Get(user, "U_STATUS");
            var cards = Store.Table(user, "L_CARD");
            var baseCard = Wire.Find(cards, "ID", Wire.Int(args, "MIX_CARD_ID"));
            var materials = Wire.Items(Wire.Get(args, "CARD_ID_LIST")).Select(id => Wire.Find(cards, "ID", (int)id)).ToList();
            int cost = Wire.Int(baseCard, "MIX_GET_GOLD") * materials.Count;
            bool allowed = baseCard != null && materials.Count > 0 && materials.All(m => m != null && !ReferenceEquals(m, baseCard))
                && (!limitBreak || materials.All(m => Wire.Int(m, "CARD_ID") == Wire.Int(baseCard, "CARD_ID"))
                    && Wire.Int(baseCard, "LIMIT_BREAK_COUNT") + materials.Count <= MaxLimitBreaks);
            values["SUCCESS"] = allowed && Wire.Int(status, "GOLD") >= cost ? 1 : 0;
            values["L_CARD"] = baseCard;
            values["ID_LIST"] = Wire.NewArray();
            if (Wire.Int(values, "SUCCESS") == 0) return;

            Wire.Set(status, "GOLD", Wire.Int(status, "GOLD") - cost);
            foreach (var m in materials)
            {
                Remove(cards, m);
                values["ID_LIST"].Add(IdRow(Wire.Int(m, "ID")));
            }
            if (limitBreak)
            {
                Wire.Set(baseCard, "LIMIT_BREAK_COUNT", Wire.Int(baseCard, "LIMIT_BREAK_COUNT") + materials.Count);
                Wire.Set(baseCard, "LV_MAX", Wire.Int(baseCard, "LV_MAX") + LimitBreakLevels * materials.Count);
            }
            Wire.Set(baseCard, "EXP", Wire.Int(baseCard, "EXP") + materials.Sum(m => Wire.Int(m, "MIX_GET_EXP")));
            Grow(baseCard, Wire.Find(store.Master("M_CARD"), "CARD_ID", Wire.Int(baseCard, "CARD_ID")));
            values["U_DECK_STATUS"] = DeckStatus(user);
        }

        // A box expansion (ExpandCardBox, ExpandCostumeBox) for STONE_CNT stones: ERR_CODE 103 with too few stones, 104 at the box's
        // largest, else the stones are taken and the box grows.
        void ExpandBox(string field, int limitId, JsonData args, JsonData user, JsonData values)
        {
            var status = Wire.Get(user, "U_STATUS");
            int limit = Wire.Int(Wire.Find(store.Master("M_SYSTEM_LIMIT"), "LIMIT_ID", limitId), "LIMIT_VALUE");
            if (Wire.Int(status, field) >= limit) values["ERR_CODE"] = 104;
            else if (!PayStones(status, Wire.Int(args, "STONE_CNT"))) values["ERR_CODE"] = 103;
            else
            {
                values["ERR_CODE"] = 0;
                Wire.Set(status, field, Math.Min(limit, Wire.Int(status, field) + BoxStep));
            }
        }

        // Takes the stones, free ones first; false (and nothing taken) when the player has too few.
        static bool PayStones(JsonData status, int cost)
        {
            int free = Wire.Int(status, "FREE_STONE"), paid = Wire.Int(status, "PURCHASE_STONE");
            if (free + paid < cost) return false;
            Wire.Set(status, "FREE_STONE", Math.Max(0, free - cost));
            Wire.Set(status, "PURCHASE_STONE", paid - Math.Max(0, cost - free));
            return true;
        }

        // SetUserDeck: the card AFTER_U_CARD_ID goes into the slot BEFORE_DECK_ID/BEFORE_DECK_ORDER; where it sat in that deck
        // (AFTER_DECK_ORDER) the slot's card BEFORE_U_CARD_ID takes its place, or that slot is emptied. AFTER_U_CARD_ID -1 empties the
        // slot. The reply lists the changed slots (ID_CARD_ID -1 for an emptied one); STATUS 100 and nothing changed where the deck would
        // cost more than CARD_COST_MAX.
        void SetDeck(JsonData args, JsonData user, JsonData values)
        {
            int deckId = Wire.Int(args, "BEFORE_DECK_ID"), order = Wire.Int(args, "BEFORE_DECK_ORDER"), from = Wire.Int(args, "AFTER_DECK_ORDER");
            var slots = new Dictionary<int, int> { { order, Wire.Int(args, "AFTER_U_CARD_ID") } };
            if (Wire.Int(args, "AFTER_DECK_ID") == deckId && from > 0 && from != order) slots[from] = Wire.Int(args, "BEFORE_U_CARD_ID");
            var deck = Store.Table(user, "U_DECK");
            var cards = Wire.Items(deck).Where(r => Wire.Int(r, "DECK_ID") == deckId && !slots.ContainsKey(Wire.Int(r, "DECK_ORDER")))
                .Select(r => Wire.Int(r, "ID_CARD_ID")).Concat(slots.Values.Where(id => id > 0));
            values["STATUS"] = DeckCost(user, cards) > Wire.Int(Wire.Get(user, "U_STATUS"), "CARD_COST_MAX") ? 100 : 0;
            values["U_DECK"] = Wire.NewArray();
            if (Wire.Int(values, "STATUS") != 0) return;

            foreach (var slot in slots)
            {
                foreach (var old in Wire.Items(deck).Where(r => Wire.Int(r, "DECK_ID") == deckId && Wire.Int(r, "DECK_ORDER") == slot.Key).ToList()) Remove(deck, old);
                var row = Slot(deckId, slot.Key, slot.Value);
                if (slot.Value > 0) deck.Add(row);
                values["U_DECK"].Add(row);
            }
            values["U_DECK_STATUS"] = DeckStatus(user);
        }

        // AutoUserDeck: the deck DECK_ID is made of the player's strongest cards (HP + ATT + DEF), as many as its nine places and
        // CARD_COST_MAX allow, the strongest first as its leader.
        void AutoDeck(JsonData args, JsonData user, JsonData values)
        {
            int deckId = Wire.Int(args, "DECK_ID"), costMax = Wire.Int(Wire.Get(user, "U_STATUS"), "CARD_COST_MAX"), cost = 0;
            var chosen = new List<int>();
            foreach (var card in Wire.Items(Store.Table(user, "L_CARD")).OrderByDescending(c => Wire.Int(c, "HP") + Wire.Int(c, "ATT") + Wire.Int(c, "DEF")))
            {
                if (chosen.Count == 9 || cost + Wire.Int(card, "COST") > costMax) continue;
                cost += Wire.Int(card, "COST");
                chosen.Add(Wire.Int(card, "ID"));
            }
            var deck = Store.Table(user, "U_DECK");
            foreach (var old in Wire.Items(deck).Where(r => Wire.Int(r, "DECK_ID") == deckId).ToList()) Remove(deck, old);
            values["U_DECK"] = Wire.NewArray();
            for (int i = 0; i < chosen.Count; i++)
            {
                var slot = Slot(deckId, i + 1, chosen[i]);
                deck.Add(slot);
                values["U_DECK"].Add(slot);
            }
            values["U_DECK_STATUS"] = DeckStatus(user);
        }

        static JsonData Slot(int deckId, int order, int cardId)
        {
            var slot = new JsonData();
            slot["DECK_ID"] = deckId;
            slot["DECK_ORDER"] = order;
            slot["IS_LEADER"] = order == 1 ? 1 : 0;
            slot["ID_CARD_ID"] = cardId;
            return Wire.Row("U_DECK", slot);
        }

        static JsonData IdRow(int id)
        {
            var row = new JsonData();
            row["ID"] = id;
            return row;
        }

        static int DeckCost(JsonData user, IEnumerable<int> cardIds) =>
            cardIds.Sum(id => Wire.Int(Wire.Find(Store.Table(user, "L_CARD"), "ID", id), "COST"));

        // Each deck's totals (U_DECK_STATUS): its cards' ATT, DEF, HP and COST added up.
        static JsonData DeckStatus(JsonData user)
        {
            var statuses = Store.Table(user, "U_DECK_STATUS");
            var deck = Store.Table(user, "U_DECK");
            foreach (int deckId in Wire.Items(statuses).Concat(Wire.Items(deck)).Select(r => Wire.Int(r, "DECK_ID")).Distinct().ToList())
            {
                var row = Wire.Find(statuses, "DECK_ID", deckId);
                if (row == null)
                {
                    row = new JsonData();
                    row["USER_ID"] = Wire.Int(Wire.Get(user, "U_STATUS"), "USER_ID");
                    row["DECK_ID"] = deckId;
                    statuses.Add(row = Wire.Row("U_DECK_STATUS", row));
                }
                var cards = Wire.Items(deck).Where(s => Wire.Int(s, "DECK_ID") == deckId)
                    .Select(s => Wire.Find(Store.Table(user, "L_CARD"), "ID", Wire.Int(s, "ID_CARD_ID"))).Where(c => c != null).ToList();
                foreach (var k in new[] { "ATT", "DEF", "HP", "COST" }) Wire.Set(row, k + "_TOTAL", cards.Sum(c => Wire.Int(c, k)));
            }
            return statuses;
        }
    }
}
