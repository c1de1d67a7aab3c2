/*
 * A fixed-size ring buffer where Add writes each value after the newest one and, once every slot
 * is used, overwrites the oldest. Take removes from the newest end, so it hands values back
 * last-in-first-out. Add, Take and Clear change the indices under a write lock; the properties
 * read them without taking the lock.
 */
using System;
using System.Threading;

namespace AnalysisStudio
{
    public class CircularBuffer<T>
    {
        #region Circular Buffer
        private readonly ReaderWriterLockSlim slimLock = new ReaderWriterLockSlim();
        private T[] buffer;
        private int length;
        private int count;
        private int head;
        /// <summary>
        /// Starting at -1 makes the first Add's NextIndex(-1) land on slot 0.
        /// </summary>
        private int tail = -1;

        public CircularBuffer(int size)
        {
            if (size < 2)
                throw new ArgumentException("Buffer size must be at least 2 elements.");
            buffer = new T[size];
            length = size;
        }

        // Public properties
        public int Count
        {
            get { return count; }
        }

        public bool IsEmpty
        {
            get { return count == 0; }
        }

        public bool IsFull
        {
            get { return count == length; }
        }

        public T First
        {
            get
            {
                if (IsEmpty)
                    throw new InvalidOperationException("Buffer is empty.");
                return buffer[head];
            }
        }

        public T Last
        {
            get
            {
                if (IsEmpty)
                    throw new InvalidOperationException("Buffer is empty.");
                return buffer[tail];
            }
        }

        // Methods
        public int NextIndex(int index)
        {
            return (index + 1) % length;
        }

        public int PreviousIndex(int index)
        {
            // Adding length keeps the left side non-negative, because C# % keeps the dividend's
            // sign; with length 4, index 0 gives 3.
            return (index + length - 1) % length;
        }

        public void Add(T value)
        {
            slimLock.EnterWriteLock();
            try
            {
                tail = NextIndex(tail);
                buffer[tail] = value; // Last
                // The check uses the count from before this write, so a full buffer has just
                // overwritten its oldest slot. With size 3, the fourth Add writes slot 0 and head
                // moves to 1.
                if (IsFull)
                    head = (head + 1) % length;   // First
                else
                    count++;
            }
            finally
            {
                slimLock.ExitWriteLock();
            }
        }

        public T Take()
        {
            slimLock.EnterWriteLock();
            try
            {
                if (IsEmpty)
                    throw new InvalidOperationException("Buffer is empty.");
                // Only tail moves back, so head still marks the oldest value.
                T value = buffer[tail];
                tail = PreviousIndex(tail);
                count--;
                return value;
            }
            finally
            {
                slimLock.ExitWriteLock();
            }
        }

        public void Clear()
        {
            slimLock.EnterWriteLock();
            try
            {
                // Walks back from tail over the occupied slots and resets each one to default, so
                // the buffer holds no stale references.
                for (int i = 0; i < count; i++)
                {
                    buffer[tail] = default(T);
                    tail = PreviousIndex(tail);
                }
                head = 0;
                tail = -1;
                count = 0;
            }
            finally
            {
                slimLock.ExitWriteLock();
            }
        }
        #endregion
    }
}
