/*
 * Sets up a computer-controlled player before the shared player setup runs. It takes a name from
 * the name manager, hides the avatar arrow, and picks a random skin. It then adds a random amount
 * of cosmetic bling and applies the game's AI speed settings. The base Initiate() call comes last,
 * after all of these values are set.
 */
using UnityEngine;

public class AIPlayerController : PlayerController
{
    public override bool isMainPlayer { get { return false; } }

    public override Type type { get { return Type.AI; } }

    public override int minimumHexDistance
    {
        get
        {
            return minimumHexBetweenPlayers;
        }
    }

    public override void Initiate()
    {
        this.playerName = Singleton<NameManager>.Instance.GetName();

        avatarController.avatarArrowSprite.gameObject.SetActive(false);
        avatarController.SetAvatar(
            Singleton<SpriteManager>.Instance.GetRandomSkinName("xxxignorexxx", 0.65f),
            this.playerColorType);

        // All three pieces are generated on every call, but the roll below decides how many are
        // applied.
        Bling topBling = BlingFactory.RandomBling(BlingType.Location.Top);
        Bling bottomBling = BlingFactory.RandomBling(BlingType.Location.Bottom);
        Bling middleBling = BlingFactory.RandomBling(BlingType.Location.Middle);

        // One roll picks the bling count. Above 0.995 gives all three (about 0.5%), above 0.97
        // gives top and bottom (2.5%), and above 0.75 gives top only (22%). Otherwise none is
        // applied; for example, 0.98 gives top and bottom.
        float randomBlingRoll = Random.Range(0.0f, 1.0f);

        if (randomBlingRoll > 0.995f)
        {
            this.avatarController.SetBling(topBling, topBling.type.location);
            this.avatarController.SetBling(bottomBling, bottomBling.type.location);
            this.avatarController.SetBling(middleBling, middleBling.type.location);
        }
        else if (randomBlingRoll > 0.97f)
        {
            this.avatarController.SetBling(topBling, topBling.type.location);
            this.avatarController.SetBling(bottomBling, bottomBling.type.location);
        }
        else if (randomBlingRoll > 0.75f)
        {
            this.avatarController.SetBling(topBling, topBling.type.location);
        }

        // pauseAI wins over slowAI; with neither set, speed keeps its existing value.
        if (GameSettings.pauseAI)
        {
            speed = 0.0f;
        }
        else if (GameSettings.slowAI)
        {
            speed = 5.0f;
        }

        base.Initiate();
    }
}
