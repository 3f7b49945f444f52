/*
 * Reports whether every bit of flag is set in self; a zero flag always matches, and differing enum
 * types throw.
 */
using System;

public static class  EnumExtensions {
	public static bool HasFlag(this Enum self, Enum flag) {
		if(self.GetType() != flag.GetType()) {
			throw new ArgumentException("Flag not match Instance type!");
		}
		ulong instance = Convert.ToUInt64(self);
		ulong value = Convert.ToUInt64(flag);
		return (instance & value) == value;
	}
}
