/// <summary>
/// Ball variant whose overridden type property always reports Common.
/// </summary>
public class GachaBall_Common : GachaBall
{
    public override Types type { get { return Types.Common; } }
}
