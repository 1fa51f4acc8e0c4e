using System;

namespace BrireFen.WebApi
{
    /// <summary>
    /// DELETE_AVATAR_ITEM_ID_LIST: the ID of a row the server removed (same shape as ID_LIST)
    /// </summary>
    [Table("DELETE_AVATAR_ITEM_ID_LIST")]
    public class DELETE_AVATAR_ITEM_ID_LIST
    {
        public DELETE_AVATAR_ITEM_ID_LIST()
        {
            this.ID = -1;
        }

        [FieldData("ID", "INTEGER")]
        public int ID { get; set; }

        public override string ToString()
        {
            return "{" + String.Format("\"{0}\":{1}", "ID", JsonExtensions.ToJson(ID)) + "}";
        }
    }
}
