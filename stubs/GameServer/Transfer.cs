// Game-server stand-in: data transfer to another device (an id and password issued, checked, then the player's tables handed over).
using System;
using System.Linq;
using LitJson;

namespace GameServer
{
    public partial class Endpoints
    {
        // PublishUserTransfer keeps the player's transfer record (their id as CUSTOMER_ID, the password); Confirm/StartUserTransfer
        // answer it only for the right password (else an empty record, USER_ID 0); Start gives the player a new UUID and answers
        // with that player, whose tables GetUserManagement then lists for GetUserTable.
        JsonData Transfer(string name, JsonData args, JsonData user, JsonData values)
        {
            if (name == "GetUserManagement")
            {
                var tables = Wire.FindType("GetUserTableAPIResponse").GetProperties().Select(p => Wire.Plain(p.Name)).ToList();
                values["M_USER_MANAGEMENT"] = Array(user.Keys.Where(k => tables.Contains(Wire.Plain(k))).Select(k =>
                {
                    var row = new JsonData();
                    row["TABLE_ID"] = k;
                    return row;
                }));
                return user;
            }
            if (name == "PublishUserTransfer")
            {
                var status = Wire.Get(user, "U_STATUS");
                var record = new JsonData();
                record["USER_ID"] = record["CUSTOMER_ID"] = Wire.Int(status, "USER_ID");
                record["PASSWORD"] = Wire.Str(args, "PASSWORD");
                record["OLD_UUID"] = Wire.Str(status, "UUID");
                record["AVAILABLE_DATE"] = DateTime.Now.AddDays(30).ToString("yyyy/MM/dd HH:mm:ss");
                user["U_TRANSFER"] = Wire.Row("U_TRANSFER", record);
            }
            else
            {
                user = store.User(Wire.Int(args, "CUSTOMER_ID"));
                var record = Wire.Get(user, "U_TRANSFER");
                if (record == null || Wire.Str(record, "PASSWORD") != Wire.Str(args, "PASSWORD"))
                {
                    values["U_TRANSFER"] = new JsonData();
                    values["U_TRANSFER"].SetJsonType(JsonType.Object);
                    return null;
                }
                if (name == "StartUserTransfer")
                {
                    Wire.Set(Wire.Get(user, "U_STATUS"), "UUID", Guid.NewGuid().ToString("N"));
                    Wire.Set(record, "NEW_UUID", Wire.Str(Wire.Get(user, "U_STATUS"), "UUID"));
                }
            }
            values["LV"] = Wire.Int(Wire.Get(user, "U_STATUS"), "LV");
            values["USER_NAME"] = Wire.Str(Wire.Get(user, "U_STATUS"), "USER_NAME");
            return user;
        }
    }
}
