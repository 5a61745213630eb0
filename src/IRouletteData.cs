/// <summary>
/// A value with a weight for ExtensionMethods.CreateRouletteList.
/// </summary>
public interface IRouletteData
{
	float rouletteProbability { get; }
}
