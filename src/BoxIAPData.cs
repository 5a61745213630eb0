/// <summary>
/// Groups a box type, its reward recipe and an integer cost into one record.
/// </summary>
public class BoxIAPData
{
	public BlingBox.Types boxType;
	public BlingBox.RewardTypes boxRecipe;
	public int cost;

	public BoxIAPData(BlingBox.Types boxType, BlingBox.RewardTypes boxRecipe, int cost)
	{
		this.boxType = boxType;
		this.boxRecipe = boxRecipe;
		this.cost = cost;
	}
}
