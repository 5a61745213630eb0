using Newtonsoft.Json;

public abstract class CatalogItem
{
	public enum Types {
		Bling = 0,
		Relic = 1
	}

	public abstract Types catelogItemType { get; }

	/// <summary>
	/// Always false here, as are Equals and GetHashCode below.
	/// </summary>
	public bool IsOwned()
	{
        return false;
	}

	public override bool Equals (object other)
	{
		return false;
	}

	public override int GetHashCode()
	{
		return 0;
	}

}

public abstract class CatalogItem<T> : CatalogItem where T : CatalogItem<T>
{
	public abstract bool Equals(T other);

    public override bool Equals (object other)
	{
		// Null, or a subclass instance passed as other, is never equal, even if its fields match.
		if (other == null || other.GetType() != typeof(T))
			return false;
		
		return Equals((T)other);
	}
	
	public override int GetHashCode()
	{
		// Falls back to the base value, so every instance hashes the same and hash sets degrade to
		// linear scans.
		return base.GetHashCode();
	}
}
