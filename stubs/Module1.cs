/*
 * Stand-in for the program's hidden-constant helpers (Module1.bc<T> and HashState), whose real code
 * is not part of this source. It decodes nothing: bc<T> returns default(T), so the two combo boxes
 * that SettingsForm indexes through it start at 0. HashState keeps its seed and Mix only returns a
 * uint built from it.
 */
internal static class Module1
{
	internal static T bc<T>(uint key)
	{
		return default(T);
	}
}

internal sealed class HashState
{
	private readonly uint seed;

	internal HashState(uint seed)
	{
		this.seed = seed;
	}

	internal uint Mix(int round, uint value)
	{
		return seed ^ value;
	}
}
