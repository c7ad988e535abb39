/*
 * Drives the application through the stub host and checks the grid it shows: generated columns and
 * cell values, header clicks that sort up and then down, an exception escaping a Sorting handler,
 * and the row and comparison rules of DataItem. Start raises Startup, loads the visual tree and
 * then looks the grid up by its x:Name. Every click goes through RunHandler, so an exception from
 * a click reaches the application's UnhandledException handler. The sorting tests read
 * DataItem.SortingIndex, which a header click sets to that column's Values index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Telerik.Windows.Controls;
using Xunit;

namespace SilverlightApplication163.Tests
{
    // One class, so the tests that touch the static SortingIndex and standard error never run at once.
    public class AppTests
    {
        private static RadGridView Start(App app)
        {
            app.Start();
            return (RadGridView)app.RootVisual.FindName("testGrid");
        }

        [Fact]
        public void StartShowsPropertyColumnsThenDate()
        {
            RadGridView grid = Start(new App());
            // Ten Property columns then Date make eleven, so Columns[10] is the Date column in the
            // asserts below.
            Assert.Equal(Enumerable.Range(0, 10).Select(i => "Property" + i).Append("Date"), grid.Columns.Select(c => (string)c.Header));
            Assert.Equal(200, grid.Rows.Count());
            DataItem row = (DataItem)grid.Rows.Last();
            // Column 7 shows the row's Values[7], so a Property column's cell is the matching
            // Values entry.
            Assert.Equal(row.Values[7], grid.Columns[7].DataMemberBinding.ShownValue(row));
            Assert.Equal(row.Date, grid.Columns[10].DataMemberBinding.ShownValue(row));
        }

        [Fact]
        public void HeaderClickSortsAscendingThenDescending()
        {
            App app = new App();
            RadGridView grid = Start(app);
            app.RunHandler(() => grid.ClickHeader(grid.Columns[4]));
            Assert.Equal(4, DataItem.SortingIndex);
            List<int> values = grid.Rows.Select(r => ((DataItem)r).Values[4]).ToList();
            Assert.Equal(values.OrderBy(v => v), values);
            // Clicking the same column again sorts descending, because ClickHeader flips the order
            // when sortedBy already holds this column.
            app.RunHandler(() => grid.ClickHeader(grid.Columns[4]));
            Assert.Equal(values.OrderByDescending(v => v), grid.Rows.Select(r => ((DataItem)r).Values[4]));
            // A different column resets the order to ascending, since descending is only true when
            // the clicked column equals sortedBy.
            app.RunHandler(() => grid.ClickHeader(grid.Columns[10]));
            List<DateTime> dates = grid.Rows.Select(r => ((DataItem)r).Date).ToList();
            Assert.Equal(dates.OrderBy(d => d), dates);
            // Date shown first: a Property column still sorts by its own Values entry.
            grid.Columns.ForEach(c => c.DisplayIndex = (c.DisplayIndex + 1) % 11);
            // After the shift, Columns[9] (Property9) has DisplayIndex 10 and Date has 0, yet the
            // sort index must still be 9: it is taken from the column, not from its display
            // position.
            app.RunHandler(() => grid.ClickHeader(grid.Columns[9]));
            Assert.Equal(9, DataItem.SortingIndex);
        }

        [Fact]
        public void EscapedErrorReachesHostingPage()
        {
            App app = new App();
            RadGridView grid = Start(app);
            // The test completes only if the application's UnhandledException handler sets
            // Handled, because RunHandler rethrows otherwise.
            grid.Sorting += (sender, e) => { throw new InvalidOperationException("no \"sort\""); };
            StringWriter error = new StringWriter();
            TextWriter standardError = Console.Error;
            // HtmlWindow.Eval writes the page script to standard error, so the script is captured
            // here, and standard error is restored in finally even if the click throws.
            Console.SetError(error);
            try
            {
                app.RunHandler(() => grid.ClickHeader(grid.Columns[0]));
            }
            finally
            {
                Console.SetError(standardError);
            }
            // The message's double quotes come out as single quotes in the script text.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application no 'sort'", error.ToString());
        }

        [Fact]
        public void RowRules()
        {
            List<DataItem> items = DataItem.Generate(100, 3).ToList();
            Assert.All(items, i => Assert.Equal(new[] { "Property0", "Property1", "Property2" }, i.ColumnNames));
            Assert.All(items.SelectMany(i => i.Values), v => Assert.InRange(v, 0, 9999));
            Assert.All(items, i => Assert.InRange(i.Date.Year, 1900, 2011));

            DataItem first = new DataItem { Values = new List<int> { 5, 120 } };
            DataItem second = new DataItem { Values = new List<int> { 5, 4500 } };
            // CompareTo looks only at Values[SortingIndex]: at index 0 both rows hold 5, giving 0;
            // at index 1, 120 against 4500 gives a negative result, and the reverse gives a
            // positive one.
            DataItem.SortingIndex = 0;
            Assert.Equal(0, first.CompareTo(second));
            DataItem.SortingIndex = 1;
            Assert.True(first.CompareTo(second) < 0);
            Assert.True(second.CompareTo(first) > 0);

            // ConvertBack is not supported and throws NotSupportedException.
            Assert.Throws<NotSupportedException>(() => new ContextConverter().ConvertBack(1, typeof(int), 0, null));
        }
    }
}
