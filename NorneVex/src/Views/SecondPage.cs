namespace NorneVex.Views
{
    public sealed partial class SecondPage : global::NorneVex.Controls.BasePage
    {
        public SecondPage()
        {
            // InitializeComponent builds the tree from SecondPage.xaml, which wires the button's
            // Click to OnGoBackButtonClicked.
            InitializeComponent();
            // the XAML's Height="Infinity" leaves the page unmeasurable in the shell; it takes the shell's height
            ClearValue(HeightProperty);
        }

		void OnGoBackButtonClicked(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            Application.NavigateToTabs();
        }
    }
}
