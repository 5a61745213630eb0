/*
 * A list stored as an implicit binary tree, with the children of index i at 2i+1 and 2i+2, keeps
 * the comparer's smallest element at index 0. Add sifts a new element up, and RemoveRoot moves the
 * last element to the root and sifts it down.
 */
using System.Collections;
using System.Collections.Generic;

namespace Hexario.DataStructure
{
	/// <summary>
	/// A binary min heap: the root is the smallest element by the given comparer.
	/// </summary>
	public class BinaryHeap<T> : IEnumerable<T>
	{
		readonly List<T> items = new List<T>();
		readonly IComparer<T> comparer;

		public BinaryHeap(IComparer<T> comparer)
		{
			this.comparer = comparer;
		}

		public int Count { get { return items.Count; } }

		public void Add(T item)
		{
			items.Add(item);
			int i = items.Count - 1;
			while (i > 0)
			{
				int parent = (i - 1) / 2;
				if (comparer.Compare(items[i], items[parent]) >= 0)
					break;
				Swap(i, parent);
				i = parent;
			}
		}

		public T RemoveRoot()
		{
			// An empty heap throws here through the list indexer, so check Count first.
			T root = items[0];
			int last = items.Count - 1;
			// With one element, last is 0: it copies onto itself and is removed, leaving the heap
			// empty.
			items[0] = items[last];
			items.RemoveAt(last);

			int i = 0;
			while (true)
			{
				int smallest = i;
				int left = 2 * i + 1;
				int right = left + 1;
				if (left < items.Count && comparer.Compare(items[left], items[smallest]) < 0)
					smallest = left;
				if (right < items.Count && comparer.Compare(items[right], items[smallest]) < 0)
					smallest = right;
				if (smallest == i)
					break;
				Swap(i, smallest);
				i = smallest;
			}
			return root;
		}

		public void Clear()
		{
			items.Clear();
		}

		void Swap(int a, int b)
		{
			T value = items[a];
			items[a] = items[b];
			items[b] = value;
		}

		public IEnumerator<T> GetEnumerator()
		{
			// Yields storage order, not sorted order; only index 0 is the smallest.
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
