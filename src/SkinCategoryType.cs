/// <summary>
/// Default is the first value, so an unset field holds Default.
/// </summary>
public enum SkinCategoryType
{
	Default,
	Emoji,
	Animals,
	Symbols,
	Sports,
	Satire,
	Memes,
	Flags,
}
