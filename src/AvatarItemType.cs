/// <summary>
/// AVATARITEMTYPE values of costume items (as AvatarItemModel.AVATAR_ITEM_TYPE_*).
/// </summary>
public enum AvatarItemType
{
    HAIR = 1,
    CLOTHE = 2,
    LEFT = 3,
    RIGHT = 4,
}
