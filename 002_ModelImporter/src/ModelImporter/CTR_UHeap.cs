namespace ModelImporter
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    internal static class TaggedIndex
    { // Empty space is marked by index -1.
        public const int Empty = -1;
        public static bool IsEmpty(int m_val)
        {
            return m_val == Empty;
        }
        /// <summary>
        /// Returns a value that is positive when b is larger than a.
        /// </summary>
        public static int greater(int a, int b) { return b - a; }

    }




    /* base class for heapable indexes into an array.
       We need to keep track of where in the heap these items
       reside, occasionaly. This is that class.
    */
    internal class CTR_UHeapable
    {
        private double m_key; // the key on which the heap is based
        private int m_ind; // where this object resides in heap
        protected CTR_UHeapable()
        {
            m_key = 0D;
            m_ind = 0;
        }
        protected CTR_UHeapable(CTR_UHeapable other)
        {
            m_key = other.m_key;
            m_ind = other.m_ind;
        }

        public int HeapPos
        {  // The position within the heap (in case it moves around)
            get { return m_ind; }
            set { m_ind = value; }
        }
        public double HeapKey
        {  // The key by which to compare this object
            get { return m_key; }
            set { m_key = value; }
        }
    }

    /* a vector-based Heap class. The base class requirement means
       that the type contained is indexes into another list.

       */
    internal class CTR_UHeap
    {
        /// <summary>
        /// This is a max-heap of indices into _base, ordered by each element's HeapKey. Each
        /// element's HeapPos must always equal its slot in this list.
        /// </summary>
        private List<int> m_vector; // Back store for the heap itself
        public CTR_UHeap() // default constructor
        {
            m_vector = new List<int>();
        }
        public CTR_UHeap(CTR_UHeap other) // duplicate constructor
        {
            m_vector = new List<int>(other.m_vector);
        }


        public void MakeHeap(List<LOD_Edge> _base)
        //construct the heap from a random ordering of the elements in
        //   the _base
        {
            // Heapifies from the last parent down to the root. On an empty list Parent(-1) is -1,
            // so the loop does nothing.
            int j = Parent(m_vector.Count - 1);
            for (int i = j; i >= 0; i--)
            {
                DownHeap(_base, i);
            }
        }

        public void Insert(List<LOD_Edge> _base, int elem)
        {
            m_vector.Add(elem);

            // HeapPos is set before UpHeap, because every Swap relies on it already being correct.
            _base[elem].HeapPos = m_vector.Count - 1;
            UpHeap(_base, m_vector.Count - 1);
        }

        /* Get the back store of the heap. Handy when we need to
           write all the objects in _base back to storage.       */
        public List<int> HeapVector
        {
            get { return m_vector; }
        }

        /// <summary>
        /// Here i is a position in the heap, not an index into _base. The last slot is moved into i
        /// and then sifted whichever way it needs to go.
        /// </summary>
        public void Remove(List<LOD_Edge> _base, int i)
        {
            if (m_vector.Count == 0)
            {
                throw new System.ArgumentException("backing array is empty", "_base");
            }
            if (i != m_vector.Count - 1)
            {
                Swap(_base, i, m_vector.Count - 1);
                m_vector.RemoveAt(m_vector.Count - 1);

                if (m_vector.Count != 0)
                { // shuffle the now singular element into place
                    UpHeap(_base, i);  // one of these will do the job.
                    DownHeap(_base, i);
                }
            }
            else
            { // last element in the heap
                m_vector.RemoveAt(m_vector.Count - 1);
            }
        }

        public int Top() // returns an index to top of heap or Empty if none
        {
            if (m_vector.Count == 0)
            {
                return TaggedIndex.Empty;
            }
            return m_vector[0];
        }

        private void Swap(List<LOD_Edge> _base, int i, int j)
        { // Exchange elements of _base
            // Both swapped elements get their HeapPos updated so that Remove can still find them
            // by position.
            Utilities.Swap(m_vector, i, j);
// let object know it's new index
            CTR_UHeapable temp1 = _base[m_vector[i]];
            CTR_UHeapable temp2 = _base[m_vector[j]];
            temp1.HeapPos = i;
            temp2.HeapPos = j;
        }

        /// <summary>
        /// Uses zero-based layout. For example, Parent(4) is 1 and Left(1) is 3.
        /// </summary>
        private int Parent(int i) { return (i - 1) >> 1; }
        private int Left(int i) { return (i << 1) + 1; }
        private int Right(int i) { return (i << 1) + 2; }
        private double HeapVal(List<LOD_Edge> _base, int i)
        {
            return _base[m_vector[i]].HeapKey;
        }

        private void DownHeap(List<LOD_Edge> _base, int i)
        {
            int length = m_vector.Count;
            int l = Left(i);
            int r = Right(i);

            int max_pos; // the position of the maximal element
            double max_val; // Value of the maximal element
            double pattern = HeapVal(_base, i);

            // First calculate the maximum of the two children
            if (l < length)
            {
                double val = HeapVal(_base, l);
                if (val > pattern)
                {
                    max_pos = l; max_val = val;
                }
                else
                {
                    max_pos = i; max_val = pattern;
                }
            }
            else
            {
                max_pos = i; max_val = pattern;
            }
            // The right child only wins when it is strictly greater than the current maximum.
            if ((r < length) && (HeapVal(_base, r) > max_val))
            {
                max_pos = r;
            }
            if (max_pos != i)
            {// Move element down
                Swap(_base, i, max_pos);
                DownHeap(_base, max_pos);
            }
        }

        private void UpHeap(List<LOD_Edge> _base, int i)
        {
            int par;
            while (i > 0)
            {
                par = Parent(i);
                // Sifting stops once the parent is strictly larger, so an element whose key equals
                // its parent's still moves up.
                if (HeapVal(_base, i) < HeapVal(_base, par))
                    return;
                Swap(_base, par, i);
                i = par;
            }

        }
    }
}
