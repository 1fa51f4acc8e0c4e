// Game-server stand-in: the login and rookie bonuses (CheckLoginBonus, CheckRookieBonus) from gamedata.json.
using System;
using System.Linq;
using LitJson;

namespace GameServer
{
    public partial class Endpoints
    {
        // The next day's row of the bonus is given once a day, into the present box; the player's last date and count are kept on
        // U_STATUS (LOGIN_BONUS_*, counted within a month; ROOKIE_BONUS_*, done after its last day). The reply lists every day with
        // GET_STATUS 1 (got before), 2 (got today) or 0, and today's items.
        void Bonus(bool login, JsonData user, JsonData values)
        {
            var bonus = store.Data[login ? "login_bonus" : "rookie_bonus"];
            var days = Wire.Items(bonus["days"]).ToList();
            string key = login ? "LOGIN_BONUS_" : "ROOKIE_BONUS_", countKey = login ? "LOGIN_COUNT" : "BONUS_COUNT";
            var status = Wire.Get(user, "U_STATUS");
            var now = DateTime.Now;
            string last = Wire.Str(status, key + "DATE") ?? "";
            int count = login && !last.StartsWith(now.ToString("yyyy/MM")) ? 0 : Wire.Int(status, key + "COUNT");
            bool today = last != now.ToString("yyyy/MM/dd") && count < days.Count;
            var items = Wire.NewArray();
            if (today)
            {
                var day = days[count++];
                Wire.Set(status, key + "DATE", now.ToString("yyyy/MM/dd"));
                Wire.Set(status, key + "COUNT", count);
                AddPresent(user, day, bonus["MESSAGE"]);
                items.Add(Wire.Row("L_ITEM_INFO", day));
                if (!login && count == days.Count) Wire.Set(status, "IS_ROOKIE_BONUS_DONE", 1);
            }
            var rows = Wire.NewArray();
            foreach (var day in days)
            {
                var row = Wire.Copy(day);
                int n = Wire.Int(day, countKey);
                row["GET_STATUS"] = n == count && today ? 2 : n <= count ? 1 : 0;
                rows.Add(row);
            }
            values[login ? "L_LOGIN_BONUS" : "L_ROOKIE_BONUS"] = rows;
            values["L_ITEM_INFO"] = items;
            values["LOGIN_COUNT"] = count;
            values["LOGIN_MONTH"] = now.Month;
            values["BACKGROUND"] = bonus["BACKGROUND"];
        }
    }
}
