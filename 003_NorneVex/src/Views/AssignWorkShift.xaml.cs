namespace NorneVex.Views
{
    public sealed partial class AssignWorkShiftPage : NorneVex.Controls.BasePage
    {
        /// <summary>
        /// The submit button's command is bound to this property through x:Bind in the XAML.
        /// </summary>
        public NorneVex.ViewModels.AssignWorkShiftViewModel ViewModel
        {
            get;
        }

        public AssignWorkShiftPage()
        {
            this.InitializeComponent();
        }
    }
}
