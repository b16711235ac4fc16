/*
 * Shows a chosen item as text and lets the user pick another from ItemsSource in a dialog. Every
 * change to SelectedItem goes through the property-changed callback to OnItemSelected, which
 * rebuilds SelectedText and switches the visual state. SelectedText is found by reflection on the
 * property named by SelectedDisplayProperty, or by ToString when no name is given. OnChoosePressed
 * opens a ContentDialog holding a ListView and an optional search box, and writes the choice back
 * to SelectedItem, which runs the same callback. IsEmpty, IsLoading, HasErrorFetchingData,
 * ErrorMessage and ShowClearButton are only stored here; this code never reads them itself.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
using System;
using System.Windows.Input;
using Lornetia.MobileApp.Shared.Resx;
using Microsoft.UI.Xaml;

namespace NorneVex.Controls
{
	public sealed partial class PickerFormGroup : FormGroupBase
	{
		/// <summary>
		/// Typed as object so any item collection fits; the dialog's ListView binds to this
		/// property, so a new value assigned while the dialog is open is shown in the list.
		/// </summary>
		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
			nameof(ItemsSource), typeof(object), typeof(PickerFormGroup), new PropertyMetadata(default(object)));

		/// <summary>
		/// The callback means every way of setting SelectedItem (binding, code or the dialog)
		/// refreshes SelectedText and the visual state; assigning the value it already holds raises
		/// no callback.
		/// </summary>
		public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
			nameof(SelectedItem), typeof(object), typeof(PickerFormGroup), new PropertyMetadata(default(object), OnSelectedItemChanged));

		public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.Register(
			nameof(ItemTemplate), typeof(DataTemplate), typeof(PickerFormGroup), new PropertyMetadata(default(DataTemplate)));

		/// <summary>
		/// SelectedText has a private setter and is written only by OnItemSelected, so bindings can
		/// read it but not drive it.
		/// </summary>
		public static readonly DependencyProperty SelectedTextProperty = DependencyProperty.Register(
			nameof(SelectedText), typeof(string), typeof(PickerFormGroup), new PropertyMetadata(default(string)));

		/// <summary>
		/// Holds the name of a public property on the items; it feeds SelectedText by reflection
		/// and, when ItemTemplate is null, becomes the list's DisplayMemberPath.
		/// </summary>
		public static readonly DependencyProperty SelectedDisplayPropertyProperty = DependencyProperty.Register(
			nameof(SelectedDisplayProperty), typeof(string), typeof(PickerFormGroup), new PropertyMetadata(default(string)));

		public static readonly DependencyProperty ShowClearButtonProperty = DependencyProperty.Register(
			nameof(ShowClearButton), typeof(bool), typeof(PickerFormGroup), new PropertyMetadata(default(bool)));

		public static readonly DependencyProperty AllowSearchProperty = DependencyProperty.Register(
			nameof(AllowSearch), typeof(bool), typeof(PickerFormGroup), new PropertyMetadata(default(bool)));

		public static readonly DependencyProperty SearchCommandProperty = DependencyProperty.Register(
			nameof(SearchCommand), typeof(ICommand), typeof(PickerFormGroup), new PropertyMetadata(default(ICommand)));

		public static readonly DependencyProperty SelectionChangedCommandProperty = DependencyProperty.Register(
			nameof(SelectionChangedCommand), typeof(ICommand), typeof(PickerFormGroup), new PropertyMetadata(default(ICommand)));

		public static readonly DependencyProperty IsEmptyProperty = DependencyProperty.Register(
			nameof(IsEmpty), typeof(bool), typeof(PickerFormGroup), new PropertyMetadata(default(bool)));

		public static readonly DependencyProperty IsLoadingProperty = DependencyProperty.Register(
			nameof(IsLoading), typeof(bool), typeof(PickerFormGroup), new PropertyMetadata(default(bool)));

		public static readonly DependencyProperty HasErrorFetchingDataProperty = DependencyProperty.Register(
			nameof(HasErrorFetchingData), typeof(bool), typeof(PickerFormGroup), new PropertyMetadata(default(bool)));

		public static readonly DependencyProperty ErrorMessageProperty = DependencyProperty.Register(
			nameof(ErrorMessage), typeof(string), typeof(PickerFormGroup), new PropertyMetadata(default(string)));

		#region Properties

		public object ItemsSource
		{
			get => GetValue(ItemsSourceProperty);
			set => SetValue(ItemsSourceProperty, value);
		}

		public object SelectedItem
		{
			get => GetValue(SelectedItemProperty);
			set => SetValue(SelectedItemProperty, value);
		}

		public DataTemplate ItemTemplate
		{
			get => (DataTemplate)GetValue(ItemTemplateProperty);
			set => SetValue(ItemTemplateProperty, value);
		}
		public string SelectedText
		{
			get => (string)GetValue(SelectedTextProperty);
			private set => SetValue(SelectedTextProperty, value);
		}
		public string SelectedDisplayProperty
		{
			get => (string)GetValue(SelectedDisplayPropertyProperty);
			set => SetValue(SelectedDisplayPropertyProperty, value);
		}

		public bool ShowClearButton
		{
			get => (bool)GetValue(ShowClearButtonProperty);
			set => SetValue(ShowClearButtonProperty, value);
		}
		
		public bool AllowSearch
		{
			get => (bool)GetValue(AllowSearchProperty);
			set => SetValue(AllowSearchProperty, value);
		}

		public ICommand SearchCommand
		{
			get => (ICommand)GetValue(SearchCommandProperty);
			set => SetValue(SearchCommandProperty, value);
		}
		
		public ICommand SelectionChangedCommand
		{
			get => (ICommand)GetValue(SelectionChangedCommandProperty);
			set => SetValue(SelectionChangedCommandProperty, value);
		}
		
		public bool IsEmpty
		{
			get => (bool)GetValue(IsEmptyProperty);
			set => SetValue(IsEmptyProperty, value);
		}
		
		public bool IsLoading
		{
			get => (bool)GetValue(IsLoadingProperty);
			set => SetValue(IsLoadingProperty, value);
		}
		
		public bool HasErrorFetchingData
		{
			get => (bool)GetValue(HasErrorFetchingDataProperty);
			set => SetValue(HasErrorFetchingDataProperty, value);
		}

		public string ErrorMessage
		{
			get => (string)GetValue(ErrorMessageProperty);
			set => SetValue(ErrorMessageProperty, value);
		}
		#endregion

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PickerFormGroup()
		{
			InitializeComponent();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void OnItemSelected()
		{
			// If SelectedDisplayProperty is "Name" and the item's Name is "Oslo", SelectedText
			// becomes "Oslo"; if no property has that name, or its value is null, or SelectedItem
			// is null, the result is null instead of an exception.
			SelectedText = SelectedDisplayProperty is not null
				? SelectedItem?.GetType().GetProperty(SelectedDisplayProperty)?.GetValue(SelectedItem)?.ToString()
				: SelectedItem?.ToString();
			
			// SelectedText alone does not change the look, so the state is switched as well; the
			// two state names must exist in the control's XAML, or GoToState returns false and
			// nothing changes.
			VisualStateManager.GoToState(this, SelectedItem is null ? "EmptyState" : "NormalState", true);
		}

		/// <summary>
		/// The list starts on the current SelectedItem and the search box reads AllowSearch only
		/// when the dialog opens. Close, or OK with nothing selected, leaves SelectedItem
		/// unchanged, so this dialog can change the selection but never clear it.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private async void OnChoosePressed(object sender, RoutedEventArgs e)
		{
			// open the picker view: the items in a dialog, under a search box when AllowSearch is
			// set; the search command is handed the typed text and refills ItemsSource.
			var list = new ListView { ItemsSource = ItemsSource, SelectedItem = SelectedItem, ItemTemplate = ItemTemplate, DisplayMemberPath = ItemTemplate is null ? SelectedDisplayProperty ?? string.Empty : string.Empty, MaxHeight = 360 };
			// a search that replaces ItemsSource with a new list shows the new list
			list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding { Source = this, Path = new PropertyPath(nameof(ItemsSource)) });
			// The box is always created and wired. When AllowSearch is false it is collapsed, so
			// the user cannot type into it and the search never runs.
			var search = new TextBox { Visibility = AllowSearch ? Visibility.Visible : Visibility.Collapsed };
			// Execute is called on every text change with the whole current text; a null
			// SearchCommand is skipped.
			search.TextChanged += (_, _) => SearchCommand?.Execute(search.Text);
			// ContentDialog in WinUI needs a XamlRoot to appear, so it takes this control's root
			// and opens in the same window; the button captions come from AppResources.
			var dialog = new ContentDialog { Content = new StackPanel { Children = { search, list } }, PrimaryButtonText = AppResources.OK, CloseButtonText = AppResources.Close, XamlRoot = XamlRoot };

			// Because the handler is async void, an exception raised after this await goes to the
			// dispatcher instead of to a caller.
			if (await dialog.ShowAsync() == ContentDialogResult.Primary && list.SelectedItem is not null)
				SelectedItem = list.SelectedItem;
		}

		/// <summary>
		/// The callback is static and registered only for PickerFormGroup, so the cast holds; it
		/// forwards to the instance so the text and state logic lives in one place.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void OnSelectedItemChanged(global::Microsoft.UI.Xaml.DependencyObject d, global::Microsoft.UI.Xaml.DependencyPropertyChangedEventArgs e)
		{
			var instance = (PickerFormGroup) d;
			instance.OnItemSelected();
		}
	}
}
