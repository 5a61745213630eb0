/// <summary>
/// A class with nothing but a public parameterless constructor.
/// </summary>
public class Relic
{
	public Relic () {}
}
