// The start, doing the Silverlight plug-in's part: creates App, starts it, prints the grid and clicks the headers named as arguments.
using System;
using System.Linq;
using Telerik.Windows.Controls;

namespace SilverlightApplication163
{
    public static class Host
    {
        public static void Main(string[] args)
        {
            App app = new App();
            app.Start();
            RadGridView grid = (RadGridView)app.RootVisual.FindName("testGrid");
            Print(grid);
            foreach (string header in args)
            {
                GridViewDataColumn column = grid.Columns.FirstOrDefault(c => Equals(c.Header, header));
                if (column == null)
                {
                    Console.WriteLine("No column " + header);
                    continue;
                }
                app.RunHandler(() => grid.ClickHeader(column));
                Print(grid);
            }
            app.Stop();
        }

        private static void Print(RadGridView grid)
        {
            Console.WriteLine(string.Join("\t", grid.Columns.Select(c => c.Header)));
            foreach (object row in grid.Rows)
            {
                Console.WriteLine(string.Join("\t", grid.Columns.Select(c => c.DataMemberBinding.ShownValue(row))));
            }
        }
    }
}
