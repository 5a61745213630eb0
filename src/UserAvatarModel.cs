/*
 * Holds the stored avatar choices with their defaults. The blings map starts with Top, Middle and
 * Bottom each mapped to null, so a lookup finds the key but no item.
 */
using System.Collections.Generic;

public class UserAvatarModel : Model<UserAvatarModel>
{
    public ColorType colorType = ColorType.OriginalBlue;
    public string skinName = SpriteManager.DEFAULT_SKIN_NAME;
    public string baseName = SpriteManager.DEFAULT_BASE_NAME;
    public Dictionary<BlingType.Location, Bling> blings = new Dictionary<BlingType.Location, Bling>
    {
        { BlingType.Location.Top, null },
        { BlingType.Location.Middle, null },
        { BlingType.Location.Bottom, null }
    };
}
