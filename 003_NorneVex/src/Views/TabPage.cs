namespace NorneVex.Views
{
    public sealed partial class TabPage : global::NorneVex.Controls.BasePage
    {
        public TabPage()
        {
            // Loads the tab bar and its items from TabPage.xaml.
            InitializeComponent();
        }
    }
}
