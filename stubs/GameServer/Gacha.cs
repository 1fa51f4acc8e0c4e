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
            int free = Wire.Int(status, "FREE_STONE"), paid = Wire.Int(status, "PURCHASE_STONE"), points = Wire.Int(status, "YELL_POINT");
            bool byPoints = Wire.Int(gacha, "GACHA_TYPE") == 0;
            int price = byPoints ? Wire.Int(gacha, "SINGLE_PAY_VALUE") * times : Wire.Int(gacha, times > 1 ? "N_TIMES_PAY_VALUE" : "SINGLE_PAY_VALUE");
            values["ERR_CODE"] = (byPoints ? points : free + paid) < price ? 503 : 0;
            values["L_CARD"] = Wire.NewArray();
            if (Wire.Int(values, "ERR_CODE") != 0) return false;
            if (byPoints) Wire.Set(status, "YELL_POINT", points - price);
            else
            {
                Wire.Set(status, "FREE_STONE", Math.Max(0, free - price));
                Wire.Set(status, "PURCHASE_STONE", paid - Math.Max(0, price - free));
            }
            return true;
        }
    }
}
