/*
 * Holds, for each instance, a fresh NameScope and eleven ElementNameSubject fields. Each subject
 * is paired with a write-only property of a XAML element type: one content presenter, one grid,
 * seven visual states and two visual state groups. Assigning an element to a property stores it as
 * that subject's ElementInstance, so code holding the subject can reach the element later. Nothing
 * can be read back through the properties themselves. Field initializers create every subject
 * before the constructor body runs, so the setters can be called in any order as soon as the
 * object exists.
 */
namespace Uno.Material.WinUI.__Resources
{
	internal sealed class _mergedpages_v2_44627d8de4433209f2b1934267892e44_mergedpages_v2RDSC26
	{
		/// <summary>
		/// NoInlining keeps the JIT from inlining this constructor. Its body is empty, so
		/// construction only runs the field initializers.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public _mergedpages_v2_44627d8de4433209f2b1934267892e44_mergedpages_v2RDSC26()
		{
		}

		/// <summary>
		/// Created once per instance and never reassigned in this class.
		/// </summary>
		private Microsoft.UI.Xaml.NameScope __nameScope = new Microsoft.UI.Xaml.NameScope();
		/// <summary>
		/// Built eagerly, so the setter below never writes into a null subject.
		/// </summary>
		private Microsoft.UI.Xaml.Data.ElementNameSubject _ContentPresenterSubject =
					new Microsoft.UI.Xaml.Data.ElementNameSubject();

		/// <summary>
		/// Has no getter, so the presenter is held only inside the subject. Assigning again
		/// replaces the previous ElementInstance, and assigning null stores null.
		/// </summary>
		private Microsoft.UI.Xaml.Controls.ContentPresenter ContentPresenter
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_ContentPresenterSubject.ElementInstance = value;
			}
		}
		private Microsoft.UI.Xaml.Data.ElementNameSubject _ContentSubject =
					new Microsoft.UI.Xaml.Data.ElementNameSubject();

		/// <summary>
		/// Follows the same pattern despite its name: a Grid assigned here lands in
		/// _ContentSubject.
		/// </summary>
		private Microsoft.UI.Xaml.Controls.Grid Content
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_ContentSubject.ElementInstance = value;
			}
		}
		private Microsoft.UI.Xaml.Data.ElementNameSubject _NormalSubject =
					new Microsoft.UI.Xaml.Data.ElementNameSubject();

		/// <summary>
		/// Each visual-state setter fills its own subject, so setting one state never changes
		/// another state's subject.
		/// </summary>
		private Microsoft.UI.Xaml.VisualState Normal
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_NormalSubject.ElementInstance = value;
			}
		}
		private Microsoft.UI.Xaml.Data.ElementNameSubject _PointerOverSubject =
					new Microsoft.UI.Xaml.Data.ElementNameSubject();

		private Microsoft.UI.Xaml.VisualState PointerOver
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_PointerOverSubject.ElementInstance = value;
			}
		}
		private Microsoft.UI.Xaml.Data.ElementNameSubject _PressedSubject =
					new Microsoft.UI.Xaml.Data.ElementNameSubject();

		private Microsoft.UI.Xaml.VisualState Pressed
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_PressedSubject.ElementInstance = value;
			}
		}
		private Microsoft.UI.Xaml.Data.ElementNameSubject _DisabledSubject =
					new Microsoft.UI.Xaml.Data.ElementNameSubject();

		private Microsoft.UI.Xaml.VisualState Disabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_DisabledSubject.ElementInstance = value;
			}
		}
		private Microsoft.UI.Xaml.Data.ElementNameSubject _CommonStatesSubject =
					new Microsoft.UI.Xaml.Data.ElementNameSubject();

		/// <summary>
		/// A group goes into its own subject, separate from the states declared near it. Nothing in
		/// this class links a state to a group.
		/// </summary>
		private Microsoft.UI.Xaml.VisualStateGroup CommonStates
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_CommonStatesSubject.ElementInstance = value;
			}
		}
		private Microsoft.UI.Xaml.Data.ElementNameSubject _FocusedSubject =
					new Microsoft.UI.Xaml.Data.ElementNameSubject();

		private Microsoft.UI.Xaml.VisualState Focused
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_FocusedSubject.ElementInstance = value;
			}
		}
		private Microsoft.UI.Xaml.Data.ElementNameSubject _UnfocusedSubject =
					new Microsoft.UI.Xaml.Data.ElementNameSubject();

		private Microsoft.UI.Xaml.VisualState Unfocused
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_UnfocusedSubject.ElementInstance = value;
			}
		}
		private Microsoft.UI.Xaml.Data.ElementNameSubject _PointerFocusedSubject =
					new Microsoft.UI.Xaml.Data.ElementNameSubject();

		private Microsoft.UI.Xaml.VisualState PointerFocused
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_PointerFocusedSubject.ElementInstance = value;
			}
		}
		private Microsoft.UI.Xaml.Data.ElementNameSubject _FocusStatesSubject =
					new Microsoft.UI.Xaml.Data.ElementNameSubject();

		/// <summary>
		/// The last pair: this class holds only these assignments and no other logic.
		/// </summary>
		private Microsoft.UI.Xaml.VisualStateGroup FocusStates
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_FocusStatesSubject.ElementInstance = value;
			}
		}
	}
}
