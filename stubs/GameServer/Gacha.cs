// Game-server stand-in: what a draw of a gacha costs.
using System;
using LitJson;

namespace GameServer
{
    public partial class Endpoints
    {
        // A stone gacha takes SINGLE_PAY_VALUE for one card and N_TIMES_PAY_VALUE for more, in stones, free ones first; a point
        // gacha (GACHA_TYPE 0) takes SINGLE_PAY_VALUE yell points a card. False (ERR_CODE 503, no cards) when the player has too few.
        bool TakeGachaPrice(JsonData args, JsonData status, JsonData values)
        {
            var gacha = Wire.Find(store.Master("M_GACHA_LIST"), "GACHA_ID", Wire.Int(args, "GACHA_ID"));
            int times = Math.Max(1, Wire.Int(args, "GIVEN_LIMIT"));
            int points = Wire.Int(status, "YELL_POINT");
            bool byPoints = Wire.Int(gacha, "GACHA_TYPE") == 0;
            int price = byPoints ? Wire.Int(gacha, "SINGLE_PAY_VALUE") * times : Wire.Int(gacha, times > 1 ? "N_TIMES_PAY_VALUE" : "SINGLE_PAY_VALUE");
            bool paid = byPoints ? points >= price : PayStones(status, price);
            if (byPoints && paid) Wire.Set(status, "YELL_POINT", points - price);
            values["ERR_CODE"] = paid ? 0 : 503;
            values["L_CARD"] = Wire.NewArray();
            return paid;
        }
    }
}
