/*
 * Page code-behind that loads its markup-defined controls on construction and holds a person model
 * settable without validation.
 */
namespace NorneVex.Views
{
    public sealed partial class FormPage : global::NorneVex.Controls.BasePage
    {
		private NorneVex.Models.PersonModel viewModel;

		public FormPage()
		{
			this.InitializeComponent();
		}

		public NorneVex.Models.PersonModel ViewModel
		{
			get => viewModel;
			set => viewModel = value;
		}
    }
}
