/// <summary>
/// Casts a PlayerColorType to ColorType by its underlying numeric value, unchecked.
/// </summary>
public static class PlayerColorTypeExtension {
	public static ColorType ToColorType(this PlayerColorType playerColorType) {
		return (ColorType)playerColorType;
	}
}
