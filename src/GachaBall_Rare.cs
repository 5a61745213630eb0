/// <summary>
/// Ball variant whose overridden type property always reports Rare.
/// </summary>
public class GachaBall_Rare : GachaBall
{
    public override Types type { get { return Types.Rare; } }
}
