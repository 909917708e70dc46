/*
 * Holds a query result fully in memory as column names plus a list of row value arrays. It offers
 * indexed access, field and row counts, conversion to a typed list, and a resettable enumerator.
 * Each access wraps the stored array in a new Row that shares the same column names array.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace QUALARO.DBMS.Database
{
    public class BufferedResultIterator : QueryResult, IEnumerable<Row>
    {
        private readonly string[] _columnNames;
        private readonly List<object[]> _rows;

        /// <summary>
        /// Both counts read the fields directly, so a result built with null columns or rows throws
        /// here.
        /// </summary>
        public int FieldCount => _columnNames.Length;
        public int RowCount => _rows.Count;

        /// <summary>
        /// There is no bounds check here; an out-of-range index throws from the list.
        /// </summary>
        public Row this[int rowIndex] => new Row(_columnNames, _rows[rowIndex]);

        internal BufferedResultIterator(string[] columnNames, List<object[]> rows,
                                        bool success, string message, Exception exception,
                                        string query, TimeSpan elapsedTime)
            : base(success, message, exception, query, elapsedTime)
        {
            _columnNames = columnNames;
            _rows = rows;
        }

        internal BufferedResultIterator(string[] columnNames, List<object[]> rows,
                                        int code, string message, Exception exception,
                                        string query, TimeSpan elapsedTime)
            : base(code, message, exception, query, elapsedTime)
        {
            _columnNames = columnNames;
            _rows = rows;
        }

        internal BufferedResultIterator(string[] columnNames, List<object[]> rows,
                                        bool success, string message, Exception exception,
                                        string query)
            : this(columnNames, rows, success, message, exception, query, TimeSpan.Zero) { }

        internal BufferedResultIterator(string[] columnNames, List<object[]> rows,
                                        int code, string message, Exception exception,
                                        string query)
            : this(columnNames, rows, code, message, exception, query, TimeSpan.Zero) { }

        /// <summary>
        /// A failed result gives an empty list without calling the transformer; otherwise each row
        /// is mapped in stored order. Without a transformer, each row yields its first column
        /// through Row.Get&lt;T&gt; with default(T) as the fallback; for example, a single-column
        /// count query with ToList&lt;int&gt;() gives one int.
        /// </summary>
        public List<T> ToList<T>(Func<Row, T> transformer = null)
        {
            T DefaultTransform(Row row)
            {
                return row.Get<T>(0, default(T));
            }

            if (!Success)
            {
                return new List<T>(0);
            }

            var result = new List<T>(RowCount);

            if (transformer is null)
            {
                transformer = DefaultTransform;
            }

            for (int i = 0; i < _rows.Count; i++)
            {
                result.Add(transformer(new Row(_columnNames, _rows[i])));
            }

            return result;
        }

        public IEnumerator<Row> GetEnumerator()
        {
            return new RowEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public class RowEnumerator : IEnumerator<Row>
        {
            private readonly BufferedResultIterator _parent;
            private int _currentIndex;

            internal RowEnumerator(BufferedResultIterator parent)
            {
                _parent = parent;
                _currentIndex = -1;
            }

            /// <summary>
            /// The index stops at Count, so calls past the end keep returning false; with two rows
            /// the calls give index 0 true, 1 true, 2 false, and then false with the index kept at
            /// 2.
            /// </summary>
            public bool MoveNext()
            {
                if (_currentIndex >= _parent._rows.Count)
                {
                    return false;
                }
                _currentIndex++;
                return _currentIndex < _parent._rows.Count;
            }

            public void Reset()
            {
                // The rows are held in memory, so replaying them from the start is possible.
                _currentIndex = -1;
            }

            public Row Current
            {
                get
                {
                    // Guards both ends: before the first MoveNext, and after MoveNext has returned
                    // false.
                    if (_currentIndex < 0)
                    {
                        throw new InvalidOperationException("Enumerator has not been advanced to the first position yet. Use MoveNext() first.");
                    }
                    if (_currentIndex >= _parent._rows.Count)
                    {
                        throw new InvalidOperationException("Enumerator has reached it's end position. Use Reset() to iterate from the beginning.");
                    }
                    return new Row(_parent._columnNames, _parent._rows[_currentIndex]);
                }
            }

            object IEnumerator.Current => Current;

            public void Dispose() { }
        }
    }
}
