namespace NorneVex.Views
{
    public sealed partial class TabPage : global::NorneVex.Controls.BasePage
    {
        public TabPage()
        {
            // Loads the tab bar and its items from TabPage.xaml.
            InitializeComponent();
            // the XAML's Height="Infinity" leaves the page unmeasurable in the shell; it takes the shell's height
            ClearValue(HeightProperty);
        }
    }
}
