/*
 * Sentinels meaning no value: -1 for ints and null for strings.
 */
using System;

public struct NullValue
{
	public const int Int = -1;

	public const string String = null;
}
