/*
 * Helpers over an enum's declared values: list them in Enum.GetValues order, leave one value out
 * if asked, and draw one through RandomOne.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class Utility
{
	public static IEnumerable<T> EnumEnumerable<T>() where T : struct, Enum
	{
		return Enum.GetValues(typeof(T)).Cast<T>();
	}

	/// <summary>
	/// Every value but the given one.
	/// </summary>
	public static IEnumerable<T> EnumEnumerable<T>(T except) where T : struct, Enum
	{
		// Compares by value, so aliases that share except's number are dropped too.
		return EnumEnumerable<T>().Where(value => !value.Equals(except));
	}

	public static T RandomEnum<T>() where T : struct, Enum
	{
		return EnumEnumerable<T>().RandomOne();
	}

	public static T RandomEnum<T>(T except) where T : struct, Enum
	{
		return EnumEnumerable<T>(except).RandomOne();
	}
}
