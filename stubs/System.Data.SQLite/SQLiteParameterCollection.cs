// Stand-in for the System.Data.SQLite library: the parameters of a SQLiteCommand.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.SQLite
{
    public sealed class SQLiteParameterCollection : DbParameterCollection
    {
        private readonly List<SQLiteParameter> items = new List<SQLiteParameter>();

        public override int Count
        {
            get { return this.items.Count; }
        }

        public override object SyncRoot
        {
            get { return ((ICollection)this.items).SyncRoot; }
        }

        public new SQLiteParameter this[int index]
        {
            get { return this.items[index]; }
            set { this.items[index] = value; }
        }

        public SQLiteParameter Add(SQLiteParameter parameter)
        {
            // A parameter whose name is already in the list is added as a second entry; the
            // library's Add replaces the existing entry of that name instead.
            this.items.Add(parameter);
            return parameter;
        }

        public override int Add(object value)
        {
            this.items.Add((SQLiteParameter)value);
            return this.items.Count - 1;
        }

        public SQLiteParameter AddWithValue(string parameterName, object value)
        {
            return this.Add(new SQLiteParameter(parameterName, value));
        }

        public void AddRange(SQLiteParameter[] values)
        {
            this.items.AddRange(values);
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
                this.Add(value);
        }

        public override void Clear()
        {
            this.items.Clear();
        }

        public override bool Contains(object value)
        {
            return this.items.Contains(value as SQLiteParameter);
        }

        public override bool Contains(string value)
        {
            return this.IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)this.items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return this.items.IndexOf(value as SQLiteParameter);
        }

        public override int IndexOf(string parameterName)
        {
            return this.items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value)
        {
            this.items.Insert(index, (SQLiteParameter)value);
        }

        public override void Remove(object value)
        {
            this.items.Remove(value as SQLiteParameter);
        }

        public override void RemoveAt(int index)
        {
            this.items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            this.items.RemoveAt(this.IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return this.items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            int index = this.IndexOf(parameterName);
            return index < 0 ? null : this.items[index];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            this.items[index] = (SQLiteParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            this.items[this.IndexOf(parameterName)] = (SQLiteParameter)value;
        }
    }
}
