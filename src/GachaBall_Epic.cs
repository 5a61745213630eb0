/// <summary>
/// Ball variant whose overridden type property always reports Epic.
/// </summary>
public class GachaBall_Epic : GachaBall
{
    public override Types type { get { return Types.Epic; } }
}
