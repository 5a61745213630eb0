using System.IO;
using System.Linq;

/// <summary>
/// Display names for the AI players, from the list that ships in Resources/Names.txt (one name a
/// line).
/// </summary>
public class NameManager : Singleton<NameManager>
{
	public static string NAMES_FILE = "Names.txt";

	string[] _names;

	string[] names
	{
		get
		{
			// Read once, on the first request.
			if (_names == null)
			{
				string path = Path.Combine(System.AppContext.BaseDirectory, "Resources", NAMES_FILE);
				_names = File.ReadAllLines(path).Select(n => n.Trim()).Where(n => n.Length > 0).ToArray();
			}
			return _names;
		}
	}

	public string GetName()
	{
		return names.RandomOne();
	}
}
