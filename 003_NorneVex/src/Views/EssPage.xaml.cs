using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views
{
	public sealed partial class EssPage : BasePage
	{
		public EssViewModel ViewModel { get; }

		public EssPage()
		{
			// Set before InitializeComponent, since the root Grid's x:Bind DataContext reads
			// ViewModel during that call.
			ViewModel = new EssViewModel();
			InitializeComponent();
		}
	}
}
