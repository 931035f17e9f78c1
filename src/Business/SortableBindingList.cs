/*
 * BindingList that data-bound controls can sort by a property, plus a Sort method that takes a
 * comparison delegate. Sorting works in place and only when the inner Items collection is a
 * List<T>. The isSorted, direction and property fields back the overrides that bound controls
 * query. After a sort, a Reset notification makes bound controls reload every row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class SortableBindingList<T> : BindingList<T>
	{
		private bool isSorted;

		public SortableBindingList()
		{
		}

		public SortableBindingList(IList<T> list)
			: base(list)
		{
		}

		protected override bool IsSortedCore
		{
			get
			{
				return isSorted;
			}
		}

		private ListSortDirection sortDirection;
		protected override ListSortDirection SortDirectionCore
		{
			get
			{
				return sortDirection;
			}
		}

		private PropertyDescriptor sortProperty;
		protected override PropertyDescriptor SortPropertyCore
		{
			get
			{
				return sortProperty;
			}
		}

		protected override bool SupportsSortingCore
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Null input is ignored. Each item goes through Add, so one change notification is raised
		/// per item.
		/// </summary>
		public void AddRange(IEnumerable<T> values)
		{
			if (values == null)
			{
				return;
			}

			values.ForEach(Add);
		}

		/// <summary>
		/// Raises a Reset notification after sorting so bound controls redraw the whole list.
		/// </summary>
		public void Sort(Comparison<T> comparison)
		{
			if (Items is List<T>)
			{
				((List<T>)Items).Sort(comparison);
			}

			isSorted = true;

			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		/// <summary>
		/// Copies the items in their current, possibly sorted, order.
		/// </summary>
		public T[] ToArray()
		{
			var items = new T[Count];

			for (int i = 0; i < Count; i++)
			{
				items[i] = this[i];
			}

			return items;
		}

		/// <summary>
		/// Stores the direction and property so SortDirectionCore and SortPropertyCore report them.
		/// </summary>
		protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
		{
			if (Items is List<T>)
			{
				sortDirection = direction;
				sortProperty = property;

				var list = (List<T>)Items;
				var comparer = new PropertyComparer<T>(property, direction);

				list.Sort(comparer);

				isSorted = true;
			}
			else
			{
				// The inner collection cannot be sorted in place, so the list reports itself
				// unsorted.
				isSorted = false;
			}

			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		/// <summary>
		/// Only clears the flag; the items stay in their sorted order.
		/// </summary>
		protected override void RemoveSortCore()
		{
			isSorted = false;
		}

		/// <summary>
		/// Compares items by reading the named property through reflection on each item's runtime
		/// type.
		/// </summary>
		private sealed class PropertyComparer<TT> : IComparer<TT>
		{
			private readonly ListSortDirection direction;
			private readonly PropertyDescriptor property;

			public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
			{
				this.property = property;
				this.direction = direction;
			}

			[SuppressMessage("Microsoft.DesignRules", "RCS1046")]
			public int Compare(TT wordX, TT wordY)
			{
				// The same reference, including both items being null, compares equal without
				// reading any property.
				if (ReferenceEquals(wordX, wordY))
				{
					return 0;
				}

				object valueX = GetPropertyValue(wordX, property.Name);
				object valueY = GetPropertyValue(wordY, property.Name);

				if (direction == ListSortDirection.Ascending)
				{
					return CompareAscending(valueX, valueY);
				}

				return CompareDescending(valueX, valueY);
			}

			public bool Equals(TT wordX, TT wordY)
			{
				return wordX.Equals(wordY);
			}

			public int GetHashCode(TT obj)
			{
				return obj.GetHashCode();
			}

			[SuppressMessage("Microsoft.DesignRules", "RCS1046")]
			private static int CompareAscending(object valueX, object valueY)
			{
				// A null first value is compared as an empty string.
				if (valueX == null)
				{
					valueX = string.Empty;
				}

				// Values such as numbers and strings use their own ordering; for example, 3
				// against 7 gives a negative result.
				if (valueX is IComparable)
				{
					return ((IComparable)valueX).CompareTo(valueY);
				}

				if (valueX.Equals(valueY))
				{
					return 0;
				}

				// For values that are not comparable, unequal values are ordered by their string
				// forms.
				return valueX.ToString().CompareTo(valueY.ToString());
			}

			private static int CompareDescending(object valueX, object valueY)
			{
				// Reverses the sign, so 3 against 7 becomes positive and larger values come first.
				return CompareAscending(valueX, valueY)*-1;
			}

			[SuppressMessage("Microsoft.DesignRules", "RCS1046")]
			private static object GetPropertyValue(TT value, string property)
			{
				// Null items give a null value, which CompareAscending treats as an empty string
				// when it is the first argument.
				if (value == null)
				{
					return null;
				}

				var propertyInfo = value.GetType().GetProperty(property);
				return propertyInfo.GetValue(value, null);
			}
		}
	}
}
