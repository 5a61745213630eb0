/// <summary>
/// Holds a skin's name, category and isNew flag, set by the constructor.
/// </summary>
public class SkinData {
	public string name;
	public SkinCategoryType category;
	public bool isNew;
	
	public SkinData(string name, SkinCategoryType category, bool isNew) {
		this.name = name;
		this.category = category;
		this.isNew = isNew;
	}
}
