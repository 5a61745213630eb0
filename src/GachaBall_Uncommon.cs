/*
 * Ball variant whose overridden type property always reports Uncommon.
 */
using Gamelogic.Grids;
using UnityEngine;

public class GachaBall_Uncommon : GachaBall
{
    public override Types type { get { return Types.Uncommon; } }
}
