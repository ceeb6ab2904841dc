/*
 * Two sealed fixed-size sets of three slots, one for ClockHand items and one for Dial items, each
 * backed by a zero-based array its constructor creates. Each offers an internal indexer,
 * enumeration in slot order, a clone that copies the slots into a new set, and equality operators
 * that compare slots by reference identity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace clock
{
  sealed public partial class HandSet : IEnumerable, IEnumerable<ClockHand>
	{
		// 基数配列のデフォルト
		public HandSet() { NullBasedArray = new ClockHand[3]; }
		// 要素のコピー
		public HandSet Clone()
		{
			// The default constructor gives the new set a three-slot array for Array.Copy to fill,
			// so the copy's slots can then be reassigned without touching this set.
			HandSet NewArray = new HandSet();
			Array.Copy(NullBasedArray, NewArray.NullBasedArray, 3);
			return NewArray;
		}

		/// <summary>
		/// Names the indexer "index" in metadata instead of the default Item; valid positions are 0
		/// to 2, and any other throws IndexOutOfRangeException.
		/// </summary>
		[IndexerName("index")]
		internal ClockHand this[int param]
		{
			get { return NullBasedArray[param - 0]; }
			set { NullBasedArray[param - 0] = value; }
		}

		public IEnumerator GetEnumerator()
		{
			return NullBasedArray.GetEnumerator();
		}
		/// <summary>
		/// Both enumerators walk the three slots in order 0 to 2, empty slots included.
		/// </summary>
		IEnumerator<ClockHand> IEnumerable<ClockHand>.GetEnumerator()
		{
			return ((IEnumerable<ClockHand>)NullBasedArray).GetEnumerator();
		}

		/// <summary>
		/// Sets are equal only when every slot holds the same reference, two nulls included; both
		/// operands must be non-null since their arrays are read directly.
		/// </summary>
		public static bool operator ==(HandSet a, HandSet b)
		{
			for (int index = 0; index < 3; index++)
			{
				if (!object.ReferenceEquals(a.NullBasedArray[index], b.NullBasedArray[index]))
					return false;
			}
			return true;
		}
		/// <summary>
		/// Exact negation of ==, returning true at the first slot whose references differ.
		/// </summary>
		public static bool operator !=(HandSet a, HandSet b)
		{
			for (int index = 0; index < 3; index++)
			{
				if (!object.ReferenceEquals(a.NullBasedArray[index], b.NullBasedArray[index]))
					return true;
			}
			return false;
		}

	} // sealed public class HandSet

    sealed public partial class DialSet : IEnumerable, IEnumerable<Dial>
    {
        // 基数配列のデフォルト
        public DialSet() { NullBasedArray = new Dial[3]; }
        // 要素のコピー
        public DialSet Clone()
        {
            DialSet NewArray = new DialSet();
            Array.Copy(NullBasedArray, NewArray.NullBasedArray, 3);
            return NewArray;
        }

        [IndexerName("index")]
        internal Dial this[int param]
        {
            get { return NullBasedArray[param - 0]; }
            set { NullBasedArray[param - 0] = value; }
        }

        public IEnumerator GetEnumerator()
        {
            return NullBasedArray.GetEnumerator();
        }
        IEnumerator<Dial> IEnumerable<Dial>.GetEnumerator()
        {
            return ((IEnumerable<Dial>)NullBasedArray).GetEnumerator();
        }

        /// <summary>
        /// Same slot-by-slot reference comparison as HandSet, over Dial slots.
        /// </summary>
        public static bool operator ==(DialSet a, DialSet b)
        {
            for (int index = 0; index < 3; index++)
            {
                if (!object.ReferenceEquals(a.NullBasedArray[index], b.NullBasedArray[index]))
                    return false;
            }
            return true;
        }
        public static bool operator !=(DialSet a, DialSet b)
        {
            for (int index = 0; index < 3; index++)
            {
                if (!object.ReferenceEquals(a.NullBasedArray[index], b.NullBasedArray[index]))
                    return true;
            }
            return false;
        }

    } // sealed public class DialSet


} // namespace clock
