// Small working replacement for the grid library: generated columns, header clicks that sort, and cell values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class GridViewDataColumn
    {
        public string UniqueName { get; set; }
        public object Header { get; set; }
        public Type DataType { get; set; }
        public Binding DataMemberBinding { get; set; }
        public int DisplayIndex { get; set; }
    }

    public class GridViewAutoGeneratingColumnEventArgs : EventArgs
    {
        public GridViewDataColumn Column { get; set; }
        public bool Cancel { get; set; }
    }

    public class GridViewSortingEventArgs : EventArgs
    {
        public GridViewDataColumn Column { get; set; }
    }

    public class RadGridView : FrameworkElement
    {
        private IEnumerable<object> sortedRows;
        private GridViewDataColumn sortedBy;
        private bool descending;

        public event EventHandler<GridViewAutoGeneratingColumnEventArgs> AutoGeneratingColumn;
        public event EventHandler<GridViewSortingEventArgs> Sorting;

        public IEnumerable ItemsSource { get; set; }
        public List<GridViewDataColumn> Columns { get; } = new List<GridViewDataColumn>();

        // The rows in shown order.
        public IEnumerable<object> Rows
        {
            get { return sortedRows ?? ItemsSource.Cast<object>(); }
        }

        // The Loaded handlers run first; then a column is generated for each property of the row type.
        public override void Load()
        {
            base.Load();
            // The columns come from the first item's runtime type, so an empty ItemsSource throws
            // here, whereas Telerik's RadGridView shows an empty grid.
            foreach (PropertyInfo property in ItemsSource.Cast<object>().First().GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                GridViewAutoGeneratingColumnEventArgs args = new GridViewAutoGeneratingColumnEventArgs();
                args.Column = new GridViewDataColumn { UniqueName = property.Name, Header = property.Name, DataType = property.PropertyType, DataMemberBinding = new Binding(property.Name) };
                AutoGeneratingColumn?.Invoke(this, args);
                if (!args.Cancel)
                {
                    Columns.Add(args.Column);
                }
            }
            for (int i = 0; i < Columns.Count; i++)
            {
                Columns[i].DisplayIndex = i;
            }
        }

        public void ClickHeader(GridViewDataColumn column)
        {
            Sorting?.Invoke(this, new GridViewSortingEventArgs { Column = column });
            descending = column == sortedBy && !descending;
            sortedBy = column;
            IEnumerable<object> rows = ItemsSource.Cast<object>();
            Func<object, object> key = column.DataMemberBinding.SourceValue;
            sortedRows = (descending ? rows.OrderByDescending(key, Comparer<object>.Default) : rows.OrderBy(key, Comparer<object>.Default)).ToList();
        }
    }
}
