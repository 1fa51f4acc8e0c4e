// Game-server stand-in: the in-memory store (players and their tables) and the master data read from gamedata.json; kept in a file when given a folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;

namespace GameServer
{
    public class Store
    {
        // gamedata.json: "masters" (table -> rows), "sync" (the tables the client downloads), "new_user" (a new player's tables),
        // "quests" (a quest's AREA_ID/STAGE_ID/QUEST_ID with its L_TEMP_* battle tables).
        public readonly JsonData Data;
        readonly string file;
        readonly Random random = new Random();
        JsonData state;

        public Store(string dir)
        {
            using (var s = typeof(Store).Assembly.GetManifestResourceStream("GameServer.gamedata.json"))
            using (var r = new StreamReader(s))
                Data = JsonMapper.ToObject(r.ReadToEnd());
            if (dir != null) file = Path.Combine(dir, "game-server-store.json");
            Load();
        }

        // Reads the players kept in the file (another runner on the same folder may have changed them).
        public void Load()
        {
            state = file != null && File.Exists(file) ? JsonMapper.ToObject(File.ReadAllText(file)) : state;
            if (state == null)
            {
                state = new JsonData();
                state["NEXT_ID"] = 1;
                state["USERS"] = new JsonData();
                state["USERS"].SetJsonType(JsonType.Object);
            }
        }

        public void Save()
        {
            if (file == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, Wire.Json(state));
        }

        public int NextId()
        {
            int id = (int)state["NEXT_ID"];
            state["NEXT_ID"] = id + 1;
            return id;
        }

        public JsonData Master(string table) => Wire.Get(Data["masters"], table);

        public JsonData User(int userId) => Wire.Get(state["USERS"], userId.ToString());

        public IEnumerable<JsonData> Users() => state["USERS"].Keys.Select(k => state["USERS"][k]);

        // A new player: the tables of "new_user", their cards and costumes made from the masters, every row with the player's id.
        public JsonData NewUser(string appVersion, int platformType)
        {
            int id = NextId();
            var kit = Data["new_user"];
            var user = new JsonData();
            state["USERS"][id.ToString()] = user;
            user["U_STATUS"] = Wire.Row("U_STATUS", Wire.Copy(kit["U_STATUS"]));
            var status = user["U_STATUS"];
            Wire.Set(status, "USER_ID", id);
            Wire.Set(status, "UUID", Guid.NewGuid().ToString("N"));
            Wire.Set(status, "APP_VERSION", appVersion ?? "");
            Wire.Set(status, "PLATFORM_TYPE", platformType);
            // An invite code of seven letters and digits that no other player has.
            string code;
            do code = new string(Enumerable.Range(0, 7).Select(i => "ABCDEFGHJKLMNPQRSTUVWXYZ23456789"[random.Next(32)]).ToArray());
            while (Users().Any(u => Wire.Str(Wire.Get(u, "U_STATUS"), "INVITE_CODE") == code));
            Wire.Set(status, "INVITE_CODE", code);
            foreach (string table in kit.Keys.Where(k => k != "U_STATUS"))
            {
                if (!kit[table].IsArray) { user[table] = Wire.Row(table, Wire.Copy(kit[table])); continue; }
                Table(user, table);
                foreach (var row in Wire.Items(kit[table]))
                {
                    if (table == "L_CARD") AddCard(user, Wire.Int(row, "CARD_ID"));
                    else if (table == "L_USER_AVATAR_ITEM") Wire.Set(AddAvatarItem(user, Wire.Int(row, "AVATAR_ITEM_ID")), "STATUS", Wire.Get(row, "STATUS") ?? 1);
                    else user[table].Add(Wire.Row(table, Wire.Copy(row)));
                }
            }
            foreach (string table in user.Keys)
                foreach (var row in Wire.Items(user[table]))
                    if (Wire.Get(row, "USER_ID") != null) Wire.Set(row, "USER_ID", id);
            Wire.Set(status, "PRESENT_COUNT", Table(user, "L_PRESENT").Count);
            return user;
        }

        // The user's table (an array, made empty when missing); single-row tables (U_STATUS, U_QUEST) are objects.
        public static JsonData Table(JsonData user, string table)
        {
            var t = Wire.Get(user, table);
            if (t == null) user[table] = t = Wire.NewArray();
            return t;
        }

        // A new card: the master card at level 1 (Endpoints.Grow); its book entry is made on first sight.
        public JsonData AddCard(JsonData user, int cardId)
        {
            var cards = Table(user, "L_CARD");
            var row = Wire.Copy(Wire.Find(Master("M_CARD"), "CARD_ID", cardId)) ?? new JsonData();
            row["ID"] = NextRowId(cards);
            row["CARD_ID"] = cardId;
            Endpoints.Grow(row, row);
            row["SKILL_LV"] = 1;
            row["IS_NEW"] = 1;
            var card = Wire.Row("L_CARD", row);
            cards.Add(card);
            var books = Table(user, "L_BOOK");
            if (Wire.Find(books, "CARD_ID", cardId) == null)
            {
                var book = Wire.Row("L_BOOK", row);
                Wire.Set(book, "OWN_TYPE", 1);
                books.Add(book);
            }
            return card;
        }

        // A new costume: the master item's data with the player's id; its book entry is made on first sight.
        public JsonData AddAvatarItem(JsonData user, int itemId)
        {
            var items = Table(user, "L_USER_AVATAR_ITEM");
            var row = Wire.Copy(Wire.Find(Master("M_AVATAR_ITEM"), "AVATAR_ITEM_ID", itemId)) ?? new JsonData();
            row["ID"] = NextRowId(items);
            row["USER_ID"] = Wire.Int(Wire.Get(user, "U_STATUS"), "USER_ID");
            row["AVATAR_ITEM_ID"] = itemId;
            row["RANK"] = 1;
            row["STATUS"] = 1; // owned (0 would be lost)
            row["ENABLE"] = 1;
            row["IS_NEW"] = 1;
            var item = Wire.Row("L_USER_AVATAR_ITEM", row);
            items.Add(item);
            var books = Table(user, "L_USER_AVATAR_BOOK");
            if (Wire.Find(books, "AVATAR_ITEM_ID", itemId) == null)
            {
                row["ID"] = NextRowId(books);
                row["MIN_ITEM_COST"] = Wire.Int(row, "ITEM_COST");
                books.Add(Wire.Row("L_USER_AVATAR_BOOK", row));
            }
            return item;
        }

        public int NextRowId(JsonData rows)
        {
            int max = 0;
            foreach (var r in Wire.Items(rows)) max = Math.Max(max, Wire.Int(r, "ID"));
            return max + 1;
        }
    }
}
