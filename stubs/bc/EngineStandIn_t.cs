// Stand-in for the native engine (map drawing and map products, the map, route and search
// databases, devices, network services): the store behind stubs/bc/Module1.Engine.cs. It keeps
// what the code hands each function, by the object it was handed for, and answers from that.
using System;
using System.Collections.Generic;

internal static class EngineStandIn_t
{
	private static readonly Dictionary<KeyValuePair<string, object>, object> mValues = new Dictionary<KeyValuePair<string, object>, object>();

	internal static void Keep(string aName, object aOwner, object aValue)
	{
		lock (mValues)
		{
			mValues[new KeyValuePair<string, object>(aName, aOwner)] = aValue;
		}
	}

	/// <summary>What was kept under aName for aOwner; nothing kept gives the type's empty value.</summary>
	internal static T Answer<T>(string aName, object aOwner)
	{
		lock (mValues)
		{
			object vValue;
			return mValues.TryGetValue(new KeyValuePair<string, object>(aName, aOwner), out vValue) && vValue is T ? (T)vValue : default(T);
		}
	}
}
