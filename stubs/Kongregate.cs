// Stand-in for Kongregate, a game portal's statistics service (not the real client): nothing is sent anywhere;
// each submitted statistic is kept in Submitted, in order, so a caller can read back what was sent.
using System.Collections.Generic;

public static class Kongregate
{
	public static readonly List<KeyValuePair<string, int>> Submitted = new List<KeyValuePair<string, int>>();

	public static void SubmitStatistic(string statisticName, int value)
	{
		Submitted.Add(new KeyValuePair<string, int>(statisticName, value));
	}
}
