using UnityEngine;

/// <summary>
/// A ball of the gacha screen; each subclass has a fixed rank.
/// </summary>
public abstract class GachaBall : MonoBehaviour
{
	public enum Types
	{
		Common,
		Uncommon,
		Rare,
		Epic
	}

	public abstract Types type { get; }
}
