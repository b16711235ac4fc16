using Foundation;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.Threading.Tasks;
using Windows.UI.ViewManagement;
using Windows.UI;
using Uno.UI.Dispatching;
using System.Windows.Input;

namespace NorneVex.Controls;

[Register(nameof(SheetDialog))]
public sealed partial class SheetDialog : ContentControl
{
	/// <summary>
	/// Defaults to closed; every change goes through OnIsOpenPropertyChanged.
	/// </summary>
	public static readonly DependencyProperty IsOpenProperty =
		DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(SheetDialog), new PropertyMetadata(false, OnIsOpenPropertyChanged));

	public static readonly DependencyProperty CloseCommandProperty =
		DependencyProperty.Register(nameof(CloseCommand), typeof(ICommand), typeof(SheetDialog), null);

	public static readonly DependencyProperty FlowProperty =
		DependencyProperty.Register(nameof(Flow), typeof(ElementFlowDirection), typeof(SheetDialog), null);

	/// <summary>
	/// Write-only properties: each value goes to its dependency property, so bindings and styles
	/// can set it as well.
	/// </summary>
	public bool IsOpen { set => SetValue(IsOpenProperty, value); }
	public ICommand CloseCommand { set => SetValue(CloseCommandProperty, value); }
	public ElementFlowDirection Flow { set => SetValue(FlowProperty, value); }

	/// <summary>
	/// Applies the theme first, then starts with empty sheet content.
	/// </summary>
	public SheetDialog()
	{
		this.UpdateFluentTheme();

		SetSheetContent(null);
	}

	public void Close()
	{
		// Setting the dependency property triggers OnIsOpenPropertyChanged.
		IsOpen = false;
	}

	private void SetSheetContent(UIElement control)
	{

	}

	#region IsOpen Dependency Property Methods
	private static void OnIsOpenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		
	}
	#endregion

	private TaskCompletionSource<bool> _waitForCloseTask;
}
