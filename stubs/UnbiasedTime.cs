// Stand-in for UnbiasedTime, the outside clock: the local time, which nothing here can move.
using System;

public class UnbiasedTime
{
	public static UnbiasedTime Instance { get; } = new UnbiasedTime();
	public DateTime Now() => DateTime.Now;
}
