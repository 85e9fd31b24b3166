using Garrotra.EasyEvent;

namespace Main
{
	/// <summary>
	/// Lets a MainEvent key raise its global event: MainEvent.GlobalShowUI.Invoke().
	/// </summary>
	public static class MainEventExtensions
	{
		public static void Invoke(this string key)
		{
			GlobalEvent.Invoke(key);
		}

		public static void Invoke<T>(this string key, T value)
		{
			GlobalEvent.Invoke(key, value);
		}
	}
}
