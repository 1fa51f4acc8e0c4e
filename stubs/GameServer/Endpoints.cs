// Game-server stand-in: what each request changes in the store, and the reply values that don't come straight from it.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public partial class Endpoints
    {
        readonly Store store;
        readonly Random random = new Random();
        // host:port of the stand-in, given to the client as its API, asset and web address.
        public string Host;

        public Endpoints(Store store)
        {
            this.store = store;
        }

        // Changes the store for the request and puts reply values in `values`; returns the player the request is about.
        // `fromStore` is cleared where the reply holds only what the handler gives.
        public JsonData Handle(string name, JsonData args, JsonData user, JsonData values, ref bool fromStore)
        {
            var status = user == null ? null : Wire.Get(user, "U_STATUS");
            switch (name)
            {
                case "GetDomainServer":
                    values["API_URL"] = values["ASSET_BUNDLE_URL"] = values["WEB_URL"] = Host;
                    break;
                case "StartApp":
                    values["EXIST_NEW_VERSION"] = false;
                    values["IS_INIT_DATA"] = user == null;
                    break;
                case "CreateUser":
                    user = store.NewUser(Wire.Str(args, "APP_VERSION"), Wire.Int(args, "PLATFORM_TYPE"));
                    break;
                case "SetUserName":
                    Wire.Set(status, "USER_NAME", Wire.Str(args, "USER_NAME"));
                    break;
                case "EditProfile":
                    Wire.Set(status, "COMMENT", Wire.Str(args, "COMMENT"));
                    break;
                case "ChangeDeck":
                    Wire.Set(status, "MAIN_DECK_ID", Wire.Int(args, "MAIN_DECK_ID"));
                    break;
                case "PublishUserTransfer":
                case "ConfirmUserTransfer":
                case "StartUserTransfer":
                case "GetUserManagement":
                    user = Transfer(name, args, user, values);
                    break;
                case "DebugUserQuest":
                case "CreateUserAvatar":
                case "ChangeUserAvatar":
                    Debug(name, args, user, values);
                    break;
                case "GetMasterManagement":
                case "CheckMasterTable":
                    var list = Wire.NewArray();
                    foreach (var t in Wire.Items(store.Data["sync"]))
                    {
                        var row = new JsonData();
                        row["TABLE_ID"] = (string)t;
                        row["VERSION"] = "1";
                        row["CNT"] = Rows(user, (string)t).Count();
                        list.Add(row);
                    }
                    values["M_MASTER_MANAGEMENT"] = list;
                    break;
                case "GetMasterTable":
                    // The whole table in one part; the client then writes it at once.
                    string table = Wire.Str(args, "TABLE_ID") ?? "";
                    values[table] = Array(Rows(user, table));
                    if (table == "L_MISSION") values["L_REWARD"] = Array(Rows(user, "L_REWARD"));
                    values["TABLE_ID"] = table;
                    values["DOWNLOAD_CNT"] = values["DOWNLOAD_MAX_CNT"] = 0;
                    fromStore = false;
                    break;
                case "GetMainSceneData":
                    // Besides the player's friends, the players that "helpers" offers anyone as a quest's helper (STATE_ID 10).
                    values["L_FRIEND"] = Array(Wire.Items(Store.Table(user, "L_FRIEND")).Concat(Wire.Items(store.Data["helpers"])));
                    break;
                case "PrepareQuest":
                    PrepareQuest(args, user, values);
                    break;
                case "StartQuest":
                    var quest = Find(store.Master("M_QUEST"), args, "AREA_ID", "STAGE_ID", "QUEST_ID");
                    Wire.Set(status, "STM", Math.Max(0, Wire.Int(status, "STM") - Wire.Int(quest, "STM_USE")));
                    var detail = QuestDetail(user, args);
                    Wire.Set(detail, "CHALLENGE_COUNT", Wire.Int(detail, "CHALLENGE_COUNT") + 1);
                    break;
                case "SearchUserFriend":
                case "ApplyUserFriend":
                case "PermitUserFriend":
                case "RefuseUserFriend":
                case "SetUserFriendFavorite":
                    Friend(name, args, user, values);
                    break;
                case "ContinueBattle":
                    // The continue costs STONE_CNT stones; 103 when the player has too few.
                    values["ERR_CODE"] = PayStones(status, Wire.Int(args, "STONE_CNT")) ? 0 : 103;
                    break;
                case "ClearUserQuest":
                case "ClearUserEventQuest":
                    ClearQuest(name, args, user, values);
                    break;
                case "CheckLoginBonus":
                case "CheckRookieBonus":
                    Bonus(name == "CheckLoginBonus", user, values);
                    break;
                case "SetUserTutorial":
                case "ChangeUserTutorial":
                    foreach (var row in Wire.Items(Wire.Get(args, "U_TUTORIAL"))) SetTutorial(user, Wire.Int(row, "TUTORIAL_ID"), row);
                    break;
                case "SellCard":
                    var sold = Wire.NewArray();
                    var cards = Store.Table(user, "L_CARD");
                    foreach (var id in Wire.Items(Wire.Get(args, "CARD_ID_LIST")))
                    {
                        var card = Wire.Find(cards, "ID", (int)id);
                        if (card == null) continue;
                        Wire.Set(status, "GOLD", Wire.Int(status, "GOLD") + Wire.Int(card, "SELL_PRICE"));
                        Remove(cards, card);
                        var idRow = new JsonData();
                        idRow["ID"] = (int)id;
                        sold.Add(idRow);
                    }
                    values["ID_LIST"] = sold;
                    break;
                case "SetUserCardFavorite":
                    Wire.Set(Wire.Find(Store.Table(user, "L_CARD"), "ID", Wire.Int(args, "ID")) ?? new JsonData(), "FAVORITE", Wire.Int(args, "FAVORITE"));
                    break;
                case "SetUserDeckMulti":
                    int deckId = Wire.Int(args, "DECK_ID");
                    var deck = Store.Table(user, "U_DECK");
                    foreach (var old in Wire.Items(deck).Where(r => Wire.Int(r, "DECK_ID") == deckId).ToList()) Remove(deck, old);
                    int order = 0;
                    foreach (var id in Wire.Items(Wire.Get(args, "CARD_ID_LIST"))) deck.Add(Slot(deckId, ++order, (int)id));
                    values["U_DECK"] = Array(Wire.Items(deck).Where(r => Wire.Int(r, "DECK_ID") == deckId));
                    values["U_DECK_STATUS"] = DeckStatus(user);
                    break;
                case "SetUserDeck":
                    SetDeck(args, user, values);
                    break;
                case "AutoUserDeck":
                    AutoDeck(args, user, values);
                    break;
                case "MixUserCard":
                case "LimitBreakUserCard":
                    MixCards(name == "LimitBreakUserCard", args, user, values);
                    break;
                case "ExpandCardBox":
                case "ExpandCostumeBox":
                    ExpandBox(name == "ExpandCardBox" ? "CARD_MAX" : "COSTUME_MAX", name == "ExpandCardBox" ? 101 : 201, args, user, values);
                    break;
                case "RecoveryUserStamina":
                    Wire.Set(status, "STM", Wire.Int(status, "STM_MAX"));
                    Wire.Set(status, "FREE_STONE", Math.Max(0, Wire.Int(status, "FREE_STONE") - Wire.Int(args, "STONE_CNT")));
                    values["ERR_CODE"] = 0;
                    break;
                case "ExecGacha":
                    // Each draw: a rarity weighted by the gacha's L_GACHA_RATE, then a card of that rarity, once the price is taken;
                    // ID_LIST holds the cards the player had not had before.
                    if (!TakeGachaPrice(args, status, values)) break;
                    var known = new HashSet<int>(Wire.Items(Store.Table(user, "L_BOOK")).Select(b => Wire.Int(b, "CARD_ID")));
                    var drawn = Wire.NewArray();
                    var rates = Rows(user, "L_GACHA_RATE").Where(r => Wire.Int(r, "GACHA_ID") == Wire.Int(args, "GACHA_ID")).ToList();
                    var masterCards = Wire.Items(store.Master("M_CARD")).ToList();
                    for (int i = 0; i < Math.Max(1, Wire.Int(args, "GIVEN_LIMIT")); i++)
                    {
                        int roll = random.Next(Math.Max(1, rates.Sum(r => Wire.Int(r, "RATE"))));
                        var rate = rates.FirstOrDefault(r => (roll -= Wire.Int(r, "RATE")) < 0);
                        var pool = masterCards.Where(c => rate == null || Wire.Int(c, "RARE") == Wire.Int(rate, "RARE_ID")).ToList();
                        if (pool.Count == 0) pool = masterCards;
                        drawn.Add(store.AddCard(user, Wire.Int(pool[random.Next(pool.Count)], "CARD_ID")));
                    }
                    values["L_CARD"] = drawn;
                    values["L_BOOK"] = Array(Wire.Items(drawn).Select(c => Wire.Find(Store.Table(user, "L_BOOK"), "CARD_ID", Wire.Int(c, "CARD_ID"))).Distinct());
                    values["ID_LIST"] = Array(Wire.Items(drawn).Where(c => known.Add(Wire.Int(c, "CARD_ID"))).Select(c => { var r = new JsonData(); r["ID"] = Wire.Int(c, "ID"); return r; }));
                    break;
                case "ChangeCostume": case "ChangeCharacter": ChangeAvatars(args, user); break;
                case "RequireRankUpMaterialList": values["M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM"] = Array(RankRows(Wire.Int(args, "M_AVATAR_ITEM_ID"), Wire.Int(args, "RANK"))); break;
                case "RankUpAvatarItem": RankUpAvatarItem(args, user, values); break;
                case "RecycleAvatarItem": RecycleAvatarItem(args, user, values); break;
                case "ReceivePresent":
                case "ReceiveMissionReward":
                case "ReceiveCampaignReward":
                case "AcceptInvitation":
                    Reward(name, args, user, values);
                    break;
            }
            return user;
        }

        // A table's rows: the master table, else the player's own.
        IEnumerable<JsonData> Rows(JsonData user, string table) =>
            Wire.Items(store.Master(table) ?? Wire.Get(user, table));

        static JsonData Array(IEnumerable<JsonData> rows)
        {
            var a = Wire.NewArray();
            foreach (var r in rows) a.Add(r);
            return a;
        }

        static JsonData Find(JsonData rows, JsonData args, params string[] keys) =>
            Wire.Items(rows).FirstOrDefault(r => keys.All(k => Wire.Int(r, k) == Wire.Int(args, k)));

        static void Remove(JsonData rows, JsonData row)
        {
            var rest = Wire.Items(rows).Where(r => !ReferenceEquals(r, row)).ToList();
            rows.Clear();
            foreach (var r in rest) rows.Add(r);
        }

        JsonData QuestDetail(JsonData user, JsonData args)
        {
            var details = Store.Table(user, "U_QUEST_DETAIL");
            var detail = Find(details, args, "AREA_ID", "STAGE_ID", "QUEST_ID");
            if (detail != null) return detail;
            detail = new JsonData();
            foreach (var k in new[] { "AREA_ID", "STAGE_ID", "QUEST_ID" }) detail[k] = Wire.Int(args, k);
            detail = Wire.Row("U_QUEST_DETAIL", detail);
            details.Add(detail);
            return detail;
        }

        static void SetTutorial(JsonData user, int tutorialId, JsonData row)
        {
            var rows = Store.Table(user, "U_TUTORIAL");
            var old = Wire.Find(rows, "TUTORIAL_ID", tutorialId);
            if (old != null) Remove(rows, old);
            var r = Wire.Row("U_TUTORIAL", Wire.Copy(row));
            Wire.Set(r, "USER_ID", Wire.Int(Wire.Get(user, "U_STATUS"), "USER_ID"));
            Wire.Set(r, "TUTORIAL_ID", tutorialId);
            rows.Add(r);
        }

        // The quest's own battle tables from gamedata.json, with the stage named, the player's deck and its total HP; STATUS 1 (and nothing
        // prepared) when the player's stamina is below the quest's STM_USE.
        void PrepareQuest(JsonData args, JsonData user, JsonData values)
        {
            var master = Find(store.Master("M_QUEST"), args, "AREA_ID", "STAGE_ID", "QUEST_ID");
            values["STATUS"] = Wire.Int(Wire.Get(user, "U_STATUS"), "STM") < Wire.Int(master, "STM_USE") ? 1 : 0;
            if (Wire.Int(values, "STATUS") != 0) return;
            var quest = Find(store.Data["quests"], args, "AREA_ID", "STAGE_ID", "QUEST_ID") ?? new JsonData();
            foreach (string k in quest.Keys.Where(k => k.StartsWith("L_TEMP_"))) values[k] = Wire.Copy(quest[k]);
            var stage = Wire.Get(values, "L_TEMP_STAGE") ?? new JsonData();
            foreach (var k in new[] { "AREA_ID", "STAGE_ID", "QUEST_ID" }) Wire.Set(stage, k, Wire.Int(args, k));
            if (Wire.Get(stage, "NAME") == null) Wire.Set(stage, "NAME", Wire.Str(master, "NAME") ?? "");
            values["L_TEMP_STAGE"] = stage;

            var deck = Wire.NewArray();
            int hp = 0;
            var cards = Store.Table(user, "L_CARD");
            foreach (var slot in Wire.Items(Store.Table(user, "U_DECK")).Where(r => Wire.Int(r, "DECK_ID") == Wire.Int(args, "DECK_ID")))
            {
                var card = Wire.Find(cards, "ID", Wire.Int(slot, "ID_CARD_ID"));
                if (card == null) continue;
                var mCard = Wire.Find(store.Master("M_CARD"), "CARD_ID", Wire.Int(card, "CARD_ID"));
                var row = Wire.Copy(card);
                foreach (var k in new[] { "COOL_TIME", "SKILL_TRIGGER", "SKILL_SE" }) Wire.Set(row, k, Wire.Get(mCard, k));
                Wire.Set(row, "DECK_ORDER", Wire.Int(slot, "DECK_ORDER"));
                Wire.Set(row, "IS_LEADER", Wire.Int(slot, "IS_LEADER"));
                deck.Add(Wire.Row("L_TEMP_DECK", row));
                hp += Wire.Int(card, "HP");
            }
            values["L_TEMP_DECK"] = deck;
            // Row 0 of L_TEMP_FRIEND is the helper the player chose (the tutorial names the player); the quest's own rows follow.
            var helper = new JsonData();
            helper["ID"] = 0;
            helper["FRIEND_ID"] = Wire.Int(args, "FRIEND_ID");
            var helperStatus = Wire.Get(store.User(Wire.Int(args, "FRIEND_ID")), "U_STATUS");
            helper["FRIEND_NAME"] = Wire.Str(helperStatus, "USER_NAME") ?? "";
            helper["LV"] = Wire.Int(helperStatus, "LV");
            var friends = Wire.NewArray();
            friends.Add(Wire.Row("L_TEMP_FRIEND", helper));
            foreach (var row in Wire.Items(Wire.Get(values, "L_TEMP_FRIEND"))) friends.Add(row);
            values["L_TEMP_FRIEND"] = friends;
            var tempStatus = new JsonData();
            tempStatus["ID"] = 1;
            tempStatus["HP"] = tempStatus["HP_TOTAL"] = hp;
            tempStatus["IS_PLAYING"] = 0;
            values["L_TEMP_STATUS"] = tempStatus;
        }

        // What the quest gave is added: exp, gold, the dropped cards and costumes, the quest's counts; the tutorial's quest (QUEST_ID 0)
        // ends the tutorial. The reply's card and costume lists hold the new rows, its result items each drop with the icon the quest's
        // enemies dropped it under (L_TEMP_ENEMY_DROP).
        void ClearQuest(string name, JsonData args, JsonData user, JsonData values)
        {
            var status = Wire.Get(user, "U_STATUS");
            Wire.Set(status, "EXP", Wire.Int(status, "EXP") + Wire.Int(args, "EXP"));
            Wire.Set(status, "GOLD", Wire.Int(status, "GOLD") + Wire.Int(args, "GP"));

            var drops = Wire.Get(Find(store.Data["quests"], args, "AREA_ID", "STAGE_ID", "QUEST_ID"), "L_TEMP_ENEMY_DROP");
            var resultItems = Wire.NewArray();
            JsonData ResultItem(int type, int id, JsonData got)
            {
                var drop = Wire.Items(drops).FirstOrDefault(d => Wire.Int(d, "ITEM_TYPE") == type && Wire.Int(d, "ITEM_ID") == id);
                var item = new JsonData();
                item["ITEM_TYPE"] = type;
                item["ICON_ASSET_NAME"] = Wire.Str(drop, "ICON_ASSET_NAME") ?? "";
                item["ICON_ASSET_PATH"] = Wire.Str(drop, "ICON_ASSET_PATH") ?? "";
                item["ITEM_ASSET_NAME"] = Wire.Str(got, "ASSET_NAME") ?? "";
                item["ITEM_ASSET_PATH"] = Wire.Str(got, "ASSET_PATH") ?? "";
                resultItems.Add(item);
                return got;
            }
            var newCards = Wire.NewArray();
            var newBooks = Wire.NewArray();
            foreach (var id in Wire.Items(Wire.Get(args, "CARD_ID_LIST")))
            {
                var card = ResultItem(201, (int)id, store.AddCard(user, (int)id));
                newCards.Add(card);
                var book = Wire.Find(Store.Table(user, "L_BOOK"), "CARD_ID", (int)id);
                if (book != null) newBooks.Add(book);
            }
            values["L_CARD"] = newCards;
            values["L_BOOK"] = newBooks;
            var newItems = Wire.NewArray();
            foreach (var id in Wire.Items(Wire.Get(args, "AVATAR_ID_LIST"))) newItems.Add(ResultItem(202, (int)id, store.AddAvatarItem(user, (int)id)));
            values["L_USER_AVATAR_ITEM"] = newItems;
            values["L_TEMP_RESULT_ITEM"] = resultItems;
            foreach (var row in Wire.Items(Wire.Get(args, "U_TUTORIAL"))) SetTutorial(user, Wire.Int(row, "TUTORIAL_ID"), row);

            if (name == "ClearUserQuest")
            {
                var detail = QuestDetail(user, args);
                Wire.Set(detail, "CLEAR_COUNT", Wire.Int(detail, "CLEAR_COUNT") + 1);
                Wire.Set(detail, "NOTE_COUNT", Math.Max(Wire.Int(detail, "NOTE_COUNT"), Wire.Int(args, "NOTE_COUNT")));
                Wire.Set(detail, "TREASURE_COUNT", Math.Max(Wire.Int(detail, "TREASURE_COUNT"), Wire.Int(args, "TREASURE_COUNT")));
                if (Wire.Int(args, "QUEST_ID") == 0) Wire.Set(status, "IS_TUTORIAL_DONE", 1);
                // A first clear (the tutorial's aside, whose quests a new player has) opens the first quest of M_QUEST the player has
                // no U_QUEST_DETAIL for; U_QUEST is the newest quest open (a higher AREA_ID opens that area on the client).
                var next = Wire.Items(store.Master("M_QUEST")).FirstOrDefault(q => Find(Store.Table(user, "U_QUEST_DETAIL"), q, "AREA_ID", "STAGE_ID", "QUEST_ID") == null);
                if (Wire.Int(args, "QUEST_ID") != 0 && Wire.Int(detail, "CLEAR_COUNT") == 1 && next != null)
                {
                    QuestDetail(user, next);
                    var progress = new JsonData();
                    foreach (var k in new[] { "AREA_ID", "STAGE_ID", "QUEST_ID" }) progress[k] = Wire.Int(next, k);
                    user["U_QUEST"] = Wire.Row("U_QUEST", progress);
                }
            }
            values["YELL_POINT"] = Wire.Int(status, "YELL_POINT");
        }
    }
}
