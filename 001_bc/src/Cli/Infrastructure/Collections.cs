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
			DisposeEach(aCollection);
			aCollection.Clear();
		}

		public static void Erase<K, V>(IDictionary<K, V> aDictionary)
		{
			if (aDictionary == null)
			{
				return;
			}
			DisposeEach(aDictionary.Values);
			aDictionary.Clear();
		}

		private static void DisposeEach<T>(IEnumerable<T> aItems)
		{
			foreach (T vItem in aItems)
			{
				IDisposable vDisposable = vItem as IDisposable;
				if (vDisposable != null)
				{
					vDisposable.Dispose();
				}
			}
		}
	}
}
