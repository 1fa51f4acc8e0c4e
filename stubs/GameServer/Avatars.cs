// Game-server stand-in: the costume requests (changes of costume and character, rank up, recycle).
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public partial class Endpoints
    {
        // M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM's RANK_UP_TYPE: what a rank up of an item at a rank costs, and what a recycle gives.
        const int GoldRow = 0, MaterialRow = 1, CostRow = 2, RecycleRow = 4;

        // The rows the client sends (U_AVATAR, U_AVATAR_ITEM) are written over the player's rows of the same ID.
        static void ChangeAvatars(JsonData args, JsonData user)
        {
            foreach (var (sent, table) in new[] { ("U_AVATAR", "L_USER_AVATAR"), ("U_AVATAR_ITEM", "L_USER_AVATAR_ITEM") })
                foreach (var row in Wire.Items(Wire.Get(args, sent)))
                {
                    var stored = Wire.Find(Store.Table(user, table), "ID", Wire.Int(row, "ID"));
                    if (stored != null) foreach (string k in row.Keys) Wire.Set(stored, k, row[k]);
                }
        }

        List<JsonData> RankRows(int avatarItemId, int rank, int type = -1) =>
            Wire.Items(store.Master("M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM")).Where(r => Wire.Int(r, "AVATAR_ITEM_ID") == avatarItemId
                && Wire.Int(r, "RANK") == rank && (type < 0 || Wire.Int(r, "RANK_UP_TYPE") == type)).ToList();

        static JsonData Material(JsonData user, int materialId) => Wire.Find(Store.Table(user, "L_USER_AVATAR_MATERIAL"), "MATERIAL_ID", materialId);

        // The item goes up one rank for the gold and materials its rows ask, and takes the cost they give; 4: already at its top rank,
        // 2: too little gold, 1: too few materials.
        void RankUpAvatarItem(JsonData args, JsonData user, JsonData values)
        {
            var status = Wire.Get(user, "U_STATUS");
            var item = Wire.Find(Store.Table(user, "L_USER_AVATAR_ITEM"), "ID", Wire.Int(args, "U_AVATAR_ITEM_ID"));
            int rank = Wire.Int(item, "RANK");
            var rows = RankRows(Wire.Int(item, "AVATAR_ITEM_ID"), rank);
            int gold = rows.Where(r => Wire.Int(r, "RANK_UP_TYPE") == GoldRow).Sum(r => Wire.Int(r, "MATERIAL_NUM"));
            var materials = rows.Where(r => Wire.Int(r, "RANK_UP_TYPE") == MaterialRow).ToList();
            values["ERR_CODE"] = item == null || rank >= Wire.Int(item, "MAX_RANK") ? 4 : Wire.Int(status, "GOLD") < gold ? 2
                : materials.Any(r => Wire.Int(Material(user, Wire.Int(r, "MATERIAL_ID")), "MATERIAL_CNT") < Wire.Int(r, "MATERIAL_NUM")) ? 1 : 0;
            if (Wire.Int(values, "ERR_CODE") != 0) return;
            Wire.Set(status, "GOLD", Wire.Int(status, "GOLD") - gold);
            foreach (var r in materials)
            {
                var owned = Material(user, Wire.Int(r, "MATERIAL_ID"));
                Wire.Set(owned, "MATERIAL_CNT", Wire.Int(owned, "MATERIAL_CNT") - Wire.Int(r, "MATERIAL_NUM"));
            }
            foreach (var r in rows.Where(r => Wire.Int(r, "RANK_UP_TYPE") == CostRow)) Wire.Set(item, "ITEM_COST", Wire.Int(r, "MATERIAL_NUM"));
            Wire.Set(item, "RANK", rank + 1);
        }

        // The items go (ENABLE 0 in the reply) for the materials their rows give (CNT_LIST: a material row's ID and the count
        // added); 608: one is worn, 609: one is locked.
        void RecycleAvatarItem(JsonData args, JsonData user, JsonData values)
        {
            var items = Store.Table(user, "L_USER_AVATAR_ITEM");
            var chosen = Wire.Items(Wire.Get(args, "ID")).Select(id => Wire.Find(items, "ID", (int)id)).Where(i => i != null).ToList();
            values["ERR_CODE"] = chosen.Any(i => Wire.Int(i, "STATUS") == 2) ? 608 : chosen.Any(i => Wire.Int(i, "FAVORITE") == 1) ? 609 : 0;
            if (Wire.Int(values, "ERR_CODE") != 0) return;
            var gained = new Dictionary<int, int>();
            foreach (var item in chosen)
            {
                foreach (var r in RankRows(Wire.Int(item, "AVATAR_ITEM_ID"), Wire.Int(item, "RANK"), RecycleRow))
                    gained[Wire.Int(r, "MATERIAL_ID")] = gained.GetValueOrDefault(Wire.Int(r, "MATERIAL_ID")) + Wire.Int(r, "MATERIAL_NUM");
                Wire.Set(item, "ENABLE", 0);
                Remove(items, item);
            }
            var materials = Wire.NewArray();
            var counts = Wire.NewArray();
            foreach (var g in gained)
            {
                var owned = Material(user, g.Key);
                if (owned == null)
                {
                    var row = new JsonData();
                    row["ID"] = store.NextRowId(Store.Table(user, "L_USER_AVATAR_MATERIAL"));
                    row["MATERIAL_ID"] = g.Key;
                    row["ENABLE"] = 1;
                    Store.Table(user, "L_USER_AVATAR_MATERIAL").Add(owned = Wire.Row("L_USER_AVATAR_MATERIAL", row));
                }
                Wire.Set(owned, "MATERIAL_CNT", Wire.Int(owned, "MATERIAL_CNT") + g.Value);
                materials.Add(owned);
                var count = new JsonData();
                count["ID"] = Wire.Int(owned, "ID");
                count["CNT"] = g.Value;
                counts.Add(count);
            }
            values["L_USER_AVATAR_ITEM"] = Array(chosen);
            values["L_USER_AVATAR_MATERIAL"] = materials;
            values["CNT_LIST"] = counts;
            // Stones, gold and yell points given: none.
            values["INT_LIST"] = Array(Enumerable.Range(0, 3).Select(_ => { var k = new JsonData(); k["KEY"] = 0; return k; }));
        }
    }
}
