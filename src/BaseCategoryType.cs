/// <summary>
/// Two base categories; Default is the enum's zero value.
/// </summary>
public enum BaseCategoryType
{
	Default,
	Patterns,
}
