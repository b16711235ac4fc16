/*
 * Sealed partial page built on BasePage that exposes an AddEmpFaceViewModel through a get-only
 * property.
 */
namespace NorneVex.Views
{
    public sealed partial class AddEmpFacePage : global::NorneVex.Controls.BasePage
    {
		public global::NorneVex.ViewModels.AddEmpFaceViewModel ViewModel
		{
			// NoInlining makes each read a real call that the JIT won't inline.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
		}
	}
}
