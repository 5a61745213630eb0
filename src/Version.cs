/// <summary>
/// The version of this build, compared with the version in the remote config.
/// </summary>
public static class Version
{
	public static string version = "1.0.0";
}
