// Stand-in for what Silverlight's markup compiler generates from App.xaml and MainPage.xaml.
using System;
using System.Windows;
using Telerik.Windows.Controls;

namespace SilverlightApplication163
{
    public partial class App
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SilverlightApplication163;component/App.xaml", UriKind.Relative));
        }
    }

    public partial class MainPage
    {
        internal RadGridView testGrid;

        /// <summary>
        /// There is no _contentLoaded guard here, unlike generated code, so each call loads the
        /// markup again.
        /// </summary>
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SilverlightApplication163;component/MainPage.xaml", UriKind.Relative));
            testGrid = (RadGridView)FindName("testGrid");
        }
    }
}
