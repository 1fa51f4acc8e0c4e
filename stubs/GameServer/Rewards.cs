// Game-server stand-in: what a player is given: presents (ReceivePresent), mission rewards (ReceiveMissionReward), serial codes
// (ReceiveCampaignReward) and invitations (AcceptInvitation), from gamedata.json's "campaigns" and "invitation".
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public partial class Endpoints
    {
        void Reward(string name, JsonData args, JsonData user, JsonData values)
        {
            var status = Wire.Get(user, "U_STATUS");
            // The reply's card and costume lists hold only what was given.
            foreach (var k in new[] { "L_CARD", "L_BOOK", "L_USER_AVATAR_ITEM", "L_USER_AVATAR_BOOK", "L_USER_AVATAR_MATERIAL" }) values[k] = Wire.NewArray();
            switch (name)
            {
                case "ReceivePresent":
                    // The presents named, or every present for an empty list (receive all).
                    var presents = Store.Table(user, "L_PRESENT");
                    var ids = Wire.Items(Wire.Get(args, "PRESENT_ID_LIST")).Select(i => (int)i).ToList();
                    var got = Wire.Items(presents).Where(p => ids.Count == 0 || ids.Contains(Wire.Int(p, "ID"))).ToList();
                    foreach (var present in got)
                    {
                        Give(user, present, values);
                        Remove(presents, present);
                    }
                    Wire.Set(status, "PRESENT_COUNT", presents.Count);
                    values["ID_LIST"] = Array(got.Select(p => { var r = new JsonData(); r["ID"] = Wire.Int(p, "ID"); return r; }));
                    values["IS_SUCCESS"] = true;
                    break;
                case "ReceiveMissionReward":
                    // Once a mission: STATUS 0 (received), else 1 (error) and nothing given.
                    var mission = Wire.Find(Store.Table(user, "L_MISSION"), "MISSION_ID", Wire.Int(args, "MISSION_ID"));
                    bool open = mission != null && Wire.Int(mission, "IS_RECEIVED") == 0;
                    values["IS_SUCCESS"] = open;
                    values["STATUS"] = open ? 0 : 1;
                    values["MISSION_ID"] = Wire.Int(args, "MISSION_ID");
                    if (!open) break;
                    Wire.Set(mission, "IS_RECEIVED", 1);
                    Give(user, Wire.Find(Store.Table(user, "L_REWARD"), "REWARD_ID", Wire.Int(mission, "REWARD_ID")), values);
                    break;
                case "ReceiveCampaignReward":
                    // A serial code of "campaigns", once a player.
                    string code = Wire.Str(args, "SERIAL_CODE") ?? "";
                    var campaign = Wire.Items(store.Data["campaigns"]).FirstOrDefault(c => Wire.Str(c, "SERIAL_CODE") == code);
                    var used = Store.Table(user, "USED_SERIAL_CODES");
                    if (Wire.Items(used).Any(u => (string)u == code)) campaign = null;
                    if (campaign != null) used.Add(code);
                    Presents(user, campaign, "Message_CheckSerialCodeError", values);
                    break;
                case "AcceptInvitation":
                    // Another player's invite code, once a player; the inviter is given the data's "inviter" rewards.
                    var inviter = store.Users().FirstOrDefault(u => Wire.Str(Wire.Get(u, "U_STATUS"), "INVITE_CODE") == Wire.Str(args, "INVITE_CODE"));
                    bool valid = inviter != null && inviter != user && Wire.Int(status, "IS_INVITED") == 0;
                    var invitation = store.Data["invitation"];
                    Presents(user, valid ? invitation["invited"] : null, "Message_AcceptInviteErrorInviteCode", values);
                    if (!valid) break;
                    Wire.Set(status, "IS_INVITED", 1);
                    Presents(inviter, invitation["inviter"], null, new JsonData());
                    break;
            }
        }

        // Gives an item by its ITEM_TYPE_ID, as the client's QuestItemType names them: stones (1), gold (101) and yell points (102)
        // go to the player's status, ITEM_COUNT cards (201) or costumes (202) of ITEM_ID are added to the reply's lists.
        void Give(JsonData user, JsonData item, JsonData values)
        {
            var status = Wire.Get(user, "U_STATUS");
            int type = Wire.Int(item, "ITEM_TYPE_ID"), id = Wire.Int(item, "ITEM_ID"), count = Wire.Int(item, "ITEM_COUNT");
            string field = new Dictionary<int, string> { { 1, "FREE_STONE" }, { 101, "GOLD" }, { 102, "YELL_POINT" } }.GetValueOrDefault(type);
            if (field != null) Wire.Set(status, field, Wire.Int(status, field) + count);
            for (int i = 0; i < count && type == 201; i++)
            {
                values["L_CARD"].Add(store.AddCard(user, id));
                values["L_BOOK"].Add(Wire.Find(Store.Table(user, "L_BOOK"), "CARD_ID", id));
            }
            for (int i = 0; i < count && type == 202; i++) values["L_USER_AVATAR_ITEM"].Add(store.AddAvatarItem(user, id));
        }

        // The reply of a serial code or invitation: its rewards (L_REWARD) go to the present box, which the client opens next; without
        // rewards it fails with the message of M_TEXT's failText.
        void Presents(JsonData user, JsonData given, string failText, JsonData values)
        {
            values["IS_SUCCESS"] = given != null;
            var text = Wire.Items(store.Master("M_TEXT")).FirstOrDefault(t => Wire.Str(t, "TEXT_ID") == failText);
            values["MESSAGE"] = given != null ? "" : Wire.Str(text, "MESSAGE") ?? "";
            values["L_REWARD"] = Wire.Get(given, "L_REWARD") ?? Wire.NewArray();
            foreach (var reward in Wire.Items(Wire.Get(given, "L_REWARD"))) AddPresent(user, reward, Wire.Get(given, "MESSAGE"));
        }

        // A present of the item in the player's present box.
        void AddPresent(JsonData user, JsonData item, JsonData message)
        {
            var status = Wire.Get(user, "U_STATUS");
            var presents = Store.Table(user, "L_PRESENT");
            var present = Wire.Copy(item);
            present["ID"] = store.NextRowId(presents);
            present["USER_ID"] = Wire.Int(status, "USER_ID");
            present["PRESENT_MESSAGE"] = message;
            present["ENABLE"] = 1;
            presents.Add(Wire.Row("L_PRESENT", present));
            Wire.Set(status, "PRESENT_COUNT", presents.Count);
        }
    }
}
