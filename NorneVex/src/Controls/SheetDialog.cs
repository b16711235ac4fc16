/*
 * Shows an element as a sheet. ShowDialog puts the given element in Content and sets IsOpen, and
 * the IsOpen change callback switches Visibility between Visible and Collapsed. Close and
 * CloseDialog clear IsOpen, which collapses the control again. Content is left in place after
 * closing until the next ShowDialog replaces it.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.Threading.Tasks;
using Windows.UI.ViewManagement;
using Windows.UI;
using Uno.UI.Dispatching;
using System.Windows.Input;

namespace NorneVex.Controls;

public sealed partial class SheetDialog : ContentControl
{
	public static readonly DependencyProperty IsOpenProperty =
		DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(SheetDialog), new PropertyMetadata(false, OnIsOpenPropertyChanged));

	public static readonly DependencyProperty CloseCommandProperty =
		DependencyProperty.Register(nameof(CloseCommand), typeof(ICommand), typeof(SheetDialog), null);

	public static readonly DependencyProperty FlowProperty =
		DependencyProperty.Register(nameof(Flow), typeof(ElementFlowDirection), typeof(SheetDialog), null);

	public bool IsOpen { set => SetValue(IsOpenProperty, value); }
	public ICommand CloseCommand { set => SetValue(CloseCommandProperty, value); }
	public ElementFlowDirection Flow { set => SetValue(FlowProperty, value); }

	/// <summary>
	/// Starts closed, with empty sheet content.
	/// </summary>
	public SheetDialog()
	{
		// IsOpen defaults to false, and the change callback does not run for that default value,
		// so the constructor must collapse the control itself to start hidden.
		Visibility = Visibility.Collapsed;
		SetSheetContent(null);
	}

	public void ShowDialog(UIElement control)
	{
		SetSheetContent(control);
		IsOpen = true;
	}

	public void CloseDialog() => Close();

	public void Close()
	{
		IsOpen = false;
	}

	private void SetSheetContent(UIElement control)
	{
		Content = control;
	}

	#region IsOpen Dependency Property Methods
	/// <summary>
	/// This runs only when IsOpen actually changes, so setting false on a closed sheet leaves
	/// Visibility as it is.
	/// </summary>
	private static void OnIsOpenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		((SheetDialog)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
	}
	#endregion

	private TaskCompletionSource<bool> _waitForCloseTask;
}
