/*
 * Sealed partial page built on BasePage that exposes an AddMyFaceViewModel through a get-only
 * property.
 */
namespace NorneVex.Views
{
    public sealed partial class AddMyFacePage : global::NorneVex.Controls.BasePage
    {
		public global::NorneVex.ViewModels.AddMyFaceViewModel ViewModel
		{
			// NoInlining makes each read a real call that the JIT won't inline.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
		}
	}
}
