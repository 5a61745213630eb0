/// <summary>
/// Three box types for purchase; Box1 is the zero default.
/// </summary>
public enum BoxIAPType
{
	Box1,
	Box2,
	Box3,
}
