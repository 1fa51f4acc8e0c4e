// Game-server stand-in: the in-memory store (players and their tables) and the master data read from gamedata.json; kept in a file when given a folder.
using System;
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
        JsonData state;

        public Store(string dir)
        {
            using (var s = typeof(Store).Assembly.GetManifestResourceStream("GameServer.gamedata.json"))
            using (var r = new StreamReader(s))
                Data = JsonMapper.ToObject(r.ReadToEnd());
            if (dir != null) file = Path.Combine(dir, "game-server-store.json");
            state = file != null && File.Exists(file) ? JsonMapper.ToObject(File.ReadAllText(file)) : null;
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
            File.WriteAllText(file, state.ToJson());
        }

        public int NextId()
        {
            int id = (int)state["NEXT_ID"];
            state["NEXT_ID"] = id + 1;
            return id;
        }

        public JsonData Master(string table) => Wire.Get(Data["masters"], table);

        public JsonData User(int userId) => Wire.Get(state["USERS"], userId.ToString());

        public JsonData NewUser(string appVersion, int platformType)
        {
            int id = NextId();
            var user = Wire.Copy(Data["new_user"]);
            foreach (string table in user.Keys.ToList())
            {
                var rows = Wire.NewArray();
                foreach (var row in Wire.Items(user[table]))
                {
                    if (Wire.Get(row, "USER_ID") != null) Wire.Set(row, "USER_ID", id);
                    rows.Add(Wire.Row(table, row));
                }
                user[table] = user[table].IsArray ? rows : rows[0];
            }
            var status = user["U_STATUS"];
            Wire.Set(status, "USER_ID", id);
            Wire.Set(status, "UUID", Guid.NewGuid().ToString("N"));
            Wire.Set(status, "APP_VERSION", appVersion ?? "");
            Wire.Set(status, "PLATFORM_TYPE", platformType);
            state["USERS"][id.ToString()] = user;
            return user;
        }

        // The user's table (an array, made empty when missing); single-row tables (U_STATUS, U_QUEST) are objects.
        public static JsonData Table(JsonData user, string table)
        {
            var t = Wire.Get(user, table);
            if (t == null) user[table] = t = Wire.NewArray();
            return t;
        }

        public int NextRowId(JsonData rows)
        {
            int max = 0;
            foreach (var r in Wire.Items(rows)) max = Math.Max(max, Wire.Int(r, "ID"));
            return max + 1;
        }
    }
}
