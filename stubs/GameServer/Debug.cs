// Game-server stand-in: the requests of the debug scene's panels (a stage released, an avatar made or changed).
using System.Linq;
using LitJson;
using CreateStatus = BrireFen.WebApi.CreateUserAvatarAPIController.STATUS_CODE;

namespace GameServer
{
    public partial class Endpoints
    {
        void Debug(string name, JsonData args, JsonData user, JsonData values)
        {
            var avatars = Store.Table(user, "L_USER_AVATAR");
            switch (name)
            {
                case "DebugUserQuest":
                    // The player stands at the quest given (DebugStageSelectAPI's address), which they have reached; the
                    // answer holds the tables its response names.
                    foreach (var k in new[] { "AREA_ID", "STAGE_ID", "QUEST_ID" }) Wire.Set(user["U_QUEST"], k, Wire.Int(args, k));
                    QuestDetail(user, args);
                    foreach (var table in new[] { "U_QUEST", "U_QUEST_DETAIL", "L_CARD", "U_DECK" }) values[table] = user[table];
                    break;
                case "CreateUserAvatar":
                    // An avatar of the character (its id the character's), refused when the player has one.
                    int character = Wire.Int(args, "CHARACTER_ID");
                    values["ERR_CODE"] = (int)(Wire.Find(avatars, "CHARACTER_ID", character) == null ? CreateStatus.SUCCESS : CreateStatus.DATABASEERROR);
                    if (Wire.Find(avatars, "CHARACTER_ID", character) != null) break;
                    var row = new JsonData();
                    row["ID"] = store.NextRowId(avatars);
                    row["USER_ID"] = Wire.Int(Wire.Get(user, "U_STATUS"), "USER_ID");
                    row["AVATAR_ID"] = row["CHARACTER_ID"] = character;
                    row["ENABLE"] = 1;
                    avatars.Add(Wire.Row("L_USER_AVATAR", row));
                    break;
                case "ChangeUserAvatar":
                    // The rows given take the values given; a row no longer enabled is gone.
                    foreach (var given in Wire.Items(Wire.Get(args, "U_AVATAR")))
                    {
                        var stored = Wire.Find(avatars, "ID", Wire.Int(given, "ID"));
                        if (stored == null) continue;
                        foreach (string k in given.Keys.ToList()) Wire.Set(stored, k, given[k]);
                        if (Wire.Int(stored, "ENABLE") == 0) Remove(avatars, stored);
                    }
                    break;
            }
        }
    }
}
