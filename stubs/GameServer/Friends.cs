// Game-server stand-in: friends (SearchUserFriend, ApplyUserFriend, PermitUserFriend, RefuseUserFriend, SetUserFriendFavorite) between
// the players of one store.
using System;
using System.Linq;
using LitJson;

namespace GameServer
{
    public partial class Endpoints
    {
        // Each side keeps a row for the other in its L_FRIEND, with the state the client's FriendStateID names: 1 friend, 2 applied
        // (by this side), 7 applied to (by the other), 3 taken back, 4 refused from the list, 5 refused, 6 refused by the other, 9 none.
        // Rows stay with their last state: the client keeps the rows it was sent and hides states 3 to 6.
        void Friend(string name, JsonData args, JsonData user, JsonData values)
        {
            int me = Wire.Int(Wire.Get(user, "U_STATUS"), "USER_ID"), id = Wire.Int(args, "FRIEND_ID");
            var ids = Wire.Items(Wire.Get(args, "FRIEND_ID_LIST")).Select(i => (int)i).ToList();
            var mine = Store.Table(user, "L_FRIEND");
            switch (name)
            {
                case "SearchUserFriend":
                    // The row the player has for the one found, else a row of them with no state between the two; none for no player.
                    var found = Wire.NewArray();
                    if (id != me && store.User(id) != null) found.Add(Wire.Find(mine, "USER_ID", id) ?? FriendRow(id, 9));
                    values["L_FRIEND"] = found;
                    break;
                case "ApplyUserFriend":
                    // 2 applies (STATUS 3 when already friends, 2 when already applied), 3 takes an application back, 4 refuses one.
                    int state = Wire.Int(args, "STATE_ID"), now = Wire.Int(Wire.Find(mine, "USER_ID", id), "STATE_ID");
                    values["STATUS"] = state == 2 && (now == 1 || now == 2) ? 4 - now : 0;
                    if (Wire.Int(values, "STATUS") == 0) SetFriendState(me, id, state, state == 2 ? 7 : state == 4 ? 6 : state);
                    break;
                case "PermitUserFriend":
                    // STATUS 5 when a request is no longer there (taken back).
                    values["STATUS"] = ids.Any(i => Wire.Int(Wire.Find(mine, "USER_ID", i), "STATE_ID") != 7) ? 5 : 0;
                    foreach (int i in ids.Where(i => Wire.Int(Wire.Find(mine, "USER_ID", i), "STATE_ID") == 7)) SetFriendState(me, i, 1, 1);
                    break;
                case "RefuseUserFriend":
                    foreach (int i in ids) SetFriendState(me, i, 5, 6);
                    break;
                case "SetUserFriendFavorite":
                    var row = Wire.Find(mine, "USER_ID", id);
                    if (row != null) Wire.Set(row, "FAVORITE", Wire.Int(args, "FAVORITE"));
                    values["L_FRIEND"] = Array(new[] { row }.Where(r => r != null));
                    break;
            }
        }

        // The row each of the two players has for the other takes its state (made where missing).
        void SetFriendState(int me, int other, int myState, int otherState)
        {
            foreach (var (owner, about, state) in new[] { (me, other, myState), (other, me, otherState) })
            {
                var rows = Store.Table(store.User(owner), "L_FRIEND");
                var row = Wire.Find(rows, "USER_ID", about);
                if (row == null) rows.Add(row = FriendRow(about, state));
                Wire.Set(row, "STATE_ID", state);
            }
        }

        // A row of L_FRIEND about a player as others see them: name, comment, level, character, and the leader card of their deck.
        JsonData FriendRow(int userId, int state)
        {
            var other = store.User(userId);
            var status = Wire.Get(other, "U_STATUS");
            var leader = Wire.Items(Wire.Get(other, "U_DECK"))
                .FirstOrDefault(d => Wire.Int(d, "DECK_ID") == Wire.Int(status, "MAIN_DECK_ID") && Wire.Int(d, "IS_LEADER") == 1);
            var card = Wire.Find(Wire.Get(other, "L_CARD"), "ID", Wire.Int(leader, "ID_CARD_ID"));
            var row = new JsonData();
            row["USER_ID"] = userId;
            row["STATE_ID"] = state;
            row["TYPE"] = Wire.Int(Wire.Items(Wire.Get(other, "L_USER_AVATAR")).FirstOrDefault(), "CHARACTER_ID");
            row["FRIEND_NAME"] = Wire.Str(status, "USER_NAME") ?? "";
            row["COMMENT"] = Wire.Str(status, "COMMENT") ?? "";
            row["LV"] = Wire.Int(status, "LV");
            row["LEADER_CARD_ID"] = Wire.Int(card, "CARD_ID");
            row["CARD_LV"] = Wire.Int(card, "LV");
            foreach (var k in new[] { "LIMIT_BREAK_COUNT", "HP", "ATT", "DEF", "SKILL_LV" }) row[k] = Wire.Int(card, k);
            // The client reads the access date as yyyy-MM-dd HH:mm:ss; no cheer yet.
            row["LAST_ACCESS_DATE"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            row["LAST_CHEER_DATE"] = "";
            row["ENABLE"] = 1;
            return Wire.Row("L_FRIEND", row);
        }
    }
}
