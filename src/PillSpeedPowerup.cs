/*
 * A timed speed pill. Starting it hides the pickup, sets the player's speed multiplier, counts the
 * powerup and records itself as the active pill. A coroutine then waits ten seconds and calls
 * Terminate(), which resets these values, notifies the game manager for the main player and
 * removes the pill from the pool.
 */
using System.Collections;
using UnityEngine;

public class PillSpeedPowerup : Pill
{
    public override PillType pillType { get { return PillType.Speed; } }

    public override float time
    {
        get
        {
            return 10f;
        }
    }

    public override string message
    {
        get
        {
            return I2.Loc.LocalizationManager.GetTranslation("pillstatus/speed") + "150%";
        }
    }

    public override void Terminate()
    {
        // The multiplier goes back to 1, not to any earlier value.
        player.speedMultiplier = 1f;
        player.pill = null;

        if (player.isMainPlayer)
        {
            Singleton<GameManager>.Instance.OnPillEnd(this);
        }

        pillPoolController.RemovePill(this);
    }

    protected override void StartPill()
    {
        pill.SetActive(false);

        player.speedMultiplier = 1.4f;
        player.powerupsAcquired++;
        player.pill = this;

        if (player.isMainPlayer)
        {
            Singleton<GameManager>.Instance.OnPillStart(this);
        }

        // StopPill waits for time (10 seconds), then calls Terminate().
        StartCoroutine(StopPill());
    }

    protected override IEnumerator StopPill()
    {
        yield return new WaitForSeconds(time);
        Terminate();
    }
}
