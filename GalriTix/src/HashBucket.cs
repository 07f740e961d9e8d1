/*
 * Holds the words sharing one hash slot, matched by exact, case-sensitive string equality.
 */
using System;
using System.Collections;

namespace GalriTix
{
	/// <summary>
	/// A simple hash bucket.
	/// </summary>
	public class HashBucket
	{
		ArrayList contents = null;

		public HashBucket()
		{
			contents = new ArrayList();
		}

		public void Add(string word)
		{
			contents.Add(word);
		}

		public bool Contains(string word)
		{
			return contents.Contains(word);
		}

		public void Remove(string word)
		{
			// Add keeps duplicates, so this removes only the first match.
			contents.Remove(word);
		}
	}
}
