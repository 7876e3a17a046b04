// Stand-in for the AdBuddiz ad SDK, which cannot be had here: it keeps and prints what it is told.
using System;

public static class AdBuddizBinding
{
	public enum ABLogLevel { Info }

	public static ABLogLevel logLevel;
	public static string publisherKey;
	public static bool adsCached;

	public static void SetLogLevel(ABLogLevel level)
	{
		logLevel = level;
		Console.WriteLine("AdBuddiz: log level " + level);
	}

	public static void SetAndroidPublisherKey(string key)
	{
		publisherKey = key;
		Console.WriteLine("AdBuddiz: publisher key " + key);
	}

	public static void CacheAds()
	{
		adsCached = true;
		Console.WriteLine("AdBuddiz: ads cached");
	}
}
