using System;
using System.Collections.Generic;

namespace Cli.Infrastructure
{
	/// <summary>
	/// Erase empties a collection that owns its items: each item (each value of a dictionary) that
	/// is disposable is disposed, then the collection is cleared.
	/// </summary>
	internal static class Collections
	{
		public static void Erase<T>(ICollection<T> aCollection)
		{
			if (aCollection == null)
			{
				return;
			}
			foreach (T vItem in aCollection)
			{
				IDisposable vDisposable = vItem as IDisposable;
				if (vDisposable != null)
				{
					vDisposable.Dispose();
				}
			}
			aCollection.Clear();
		}

		public static void Erase<K, V>(IDictionary<K, V> aDictionary)
		{
			if (aDictionary == null)
			{
				return;
			}
			Erase(aDictionary.Values);
			aDictionary.Clear();
		}
	}
}
