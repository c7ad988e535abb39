using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;

namespace SilverlightApplication163
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
            // The items must be in place before Loaded, which reads the first item to decide how
            // many columns to build.
            testGrid.ItemsSource = DataItem.Generate(200, 10); 
            testGrid.Loaded += new RoutedEventHandler(testGrid_Loaded);
            testGrid.AutoGeneratingColumn += new EventHandler<Telerik.Windows.Controls.GridViewAutoGeneratingColumnEventArgs>(testGrid_AutoGeneratingColumn);
            testGrid.Sorting += new EventHandler<Telerik.Windows.Controls.GridViewSortingEventArgs>(testGrid_Sorting);
        }

        private void testGrid_Sorting(object sender, Telerik.Windows.Controls.GridViewSortingEventArgs e)
        {
            // The static index is shared by every row's CompareTo, so it is set here before the
            // grid compares rows, from the Values entry the column shows, wherever it is displayed.
            if (e.Column.DataMemberBinding.ConverterParameter is int)
                DataItem.SortingIndex = (int)e.Column.DataMemberBinding.ConverterParameter;
        }

        private void testGrid_AutoGeneratingColumn(object sender, Telerik.Windows.Controls.GridViewAutoGeneratingColumnEventArgs e)
        {
            // These two list properties are shown instead through the per-value columns added on
            // load.
            if (e.Column.UniqueName == "ColumnNames" || e.Column.UniqueName == "Values")
                e.Cancel = true;
        }

        private void testGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // The count comes from the first item, so the collection must be non-empty; every
            // generated item has the same count, ten here.
            int columnCount = (testGrid.ItemsSource as System.Collections.ObjectModel.ObservableCollection<DataItem>)[0].ColumnNames.Count();

            for (int i = 0; i < columnCount; i++)
            {
                GridViewDataColumn column = new GridViewDataColumn();
                column.Header = (testGrid.ItemsSource as System.Collections.ObjectModel.ObservableCollection<DataItem>)[0].ColumnNames[i];
                column.DataType = typeof(DataItem);

                // The binding has no path, so the converter receives the whole DataItem.
                System.Windows.Data.Binding binding = new System.Windows.Data.Binding();
                binding.Converter = new ContextConverter();
                // The index i is both the position ContextConverter reads and the sort key
                // testGrid_Sorting copies; for example, column Property4 shows and sorts by
                // Values[4].
                binding.ConverterParameter = i;
                column.DataMemberBinding = binding;

                testGrid.Columns.Add(column);
            }
        }
    }
}
