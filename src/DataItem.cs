/*
 * Holds a random date and parallel lists of column names and integer values, and builds random
 * collections of such items. Items are ordered by the Values entry chosen through a static index
 * shared by all instances. That index must be set before sorting, because CompareTo reads it on
 * every comparison.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverlightApplication163
{
    public class DataItem: IEquatable<DataItem>, IComparable
    {
        /// <summary>
        /// Shared by every instance, so one sort key applies to all items at once.
        /// </summary>
        static int sortingIndex;
        private static Random rnd = new Random();
        DateTime date;

        List<string> columnNames;
        List<int> values;

        public static int SortingIndex
        {
            get
            {
                return DataItem.sortingIndex;
            }
            set
            {
                DataItem.sortingIndex = value;
            }
        }

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        public List<string> ColumnNames
        {
            get { return columnNames; }
            set { columnNames = value; }
        }

        public List<int> Values
        {
            get { return values; }
            set { values = value; }
        }

        public static System.Collections.ObjectModel.ObservableCollection<DataItem> Generate(int itemsCount, int propertyCount)
        {
            System.Collections.ObjectModel.ObservableCollection<DataItem> items = new System.Collections.ObjectModel.ObservableCollection<DataItem>();
            for (int i = 0; i < itemsCount; i++)
            {
                DataItem item = new DataItem();
                item.ColumnNames = new List<string>();
                item.Values = new List<int>();
                // Year 1900–2011, month 1–12 and day 1–28 keep every generated date valid, since
                // each month has at least 28 days.
                item.Date = new DateTime(rnd.Next(1900, 2012), rnd.Next(1, 13), rnd.Next(1, 29));

                // Names and values are added in step, so ColumnNames[j] is "Property" + j and
                // labels Values[j]; each value lies in 0–9999.
                for (int j = 0; j < propertyCount; j++)
                {
                    item.Values.Add(rnd.Next(10000));
                    item.ColumnNames.Add("Property" + j);
                }
                items.Add(item);
            }
            return items;
        }

        public bool Equals(DataItem other)
        {
            // List equality here is the default reference comparison, so two items match only when
            // they share one Values list.
            if (Values.Equals(other.Values))
                return true;
            else
                return false;
        }


        public int CompareTo(object obj)
        {
            // With values in 0–9999 the difference cannot overflow; for example, 300 against 1200
            // gives -900, placing this item first. The argument is cast with as, so it must be a
            // DataItem.
            if (Values[DataItem.SortingIndex] == (obj as DataItem).Values[DataItem.SortingIndex])
                return 0;
            else
                return Values[DataItem.SortingIndex] - (obj as DataItem).Values[DataItem.SortingIndex];
        }
    }
}
