/*
 * A templated control that lists items in the template part PART_List and keeps the list scrolled
 * to SelectedItem. OnApplyTemplate finds the list, copies SelectedItem into it, and on the list's
 * Loaded event queues SetSelectedItem on the dispatcher. Later changes to SelectedItem reach
 * SetSelectedItem through the property-changed callback and scroll again. ShowAsync parks the
 * caller on a TaskCompletionSource kept in _selectedItemTask and returns null once that task
 * completes. The search, empty, busy and error properties are only stored, for the template to
 * bind to.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Controls
{
	[TemplatePart(Name = "PART_List", Type = typeof(ListView))]
	public sealed partial class PickerView : Control
	{
		#region TaskCompletionSource
		/// <summary>
		/// Holds the source created by the latest ShowAsync call; a second call replaces it, so
		/// only the newest waiting caller can be reached through this field.
		/// </summary>
		private TaskCompletionSource<bool> _selectedItemTask;
		#endregion

		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
			nameof(ItemsSource), typeof(object), typeof(PickerView), new PropertyMetadata(default(object)));

		/// <summary>
		/// After the template is applied, a new value only scrolls the list; the list's own
		/// SelectedItem is copied just once, in OnApplyTemplate.
		/// </summary>
		public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
			nameof(SelectedItem), typeof(object), typeof(PickerView), new PropertyMetadata(default(object), OnSelectedItemChanged));

		public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.Register(
			nameof(ItemTemplate), typeof(DataTemplate), typeof(PickerView), new PropertyMetadata(default(DataTemplate)));

		public static readonly DependencyProperty AllowSearchProperty = DependencyProperty.Register(
			nameof(AllowSearch), typeof(bool), typeof(PickerView), new PropertyMetadata(default(bool)));

		public static readonly DependencyProperty SearchCommandProperty = DependencyProperty.Register(
			nameof(SearchCommand), typeof(ICommand), typeof(PickerView), new PropertyMetadata(default(ICommand)));

		public static readonly DependencyProperty SearchPlaceholderProperty = DependencyProperty.Register(
			nameof(SearchPlaceholder), typeof(string), typeof(PickerView), new PropertyMetadata(default(string)));

		public static readonly DependencyProperty IsEmptyProperty = DependencyProperty.Register(
			nameof(IsEmpty), typeof(bool), typeof(PickerView), new PropertyMetadata(default(bool)));

		public static readonly DependencyProperty EmptyTextProperty = DependencyProperty.Register(
			nameof(EmptyText), typeof(string), typeof(PickerView), new PropertyMetadata(default(string)));

		public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(
			nameof(IsBusy), typeof(bool), typeof(PickerView), new PropertyMetadata(default(bool)));

		public static readonly DependencyProperty HasErrorProperty = DependencyProperty.Register(
			nameof(HasError), typeof(bool), typeof(PickerView), new PropertyMetadata(default(bool)));

		public static readonly DependencyProperty ErrorMessageProperty = DependencyProperty.Register(
			nameof(ErrorMessage), typeof(string), typeof(PickerView), new PropertyMetadata(default(string)));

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

		/// <summary>
		/// Gets or Sets if a search box should be allowed to search for a specific item
		/// </summary>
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
		
		/// <summary>
		/// Gets or Sets the placeholder text for the search box
		/// </summary>
		public string SearchPlaceholder
		{
			get => (string)GetValue(SearchPlaceholderProperty);
			set => SetValue(SearchPlaceholderProperty, value);
		}

		public bool IsEmpty
		{
			get => (bool)GetValue(IsEmptyProperty);
			set => SetValue(IsEmptyProperty, value);
		}
		
		public string EmptyText
		{
			get => (string)GetValue(EmptyTextProperty);
			set => SetValue(EmptyTextProperty, value);
		}

		public bool IsBusy
		{
			get => (bool)GetValue(IsBusyProperty);
			set => SetValue(IsBusyProperty, value);
		}
		
		public bool HasError
		{
			get => (bool)GetValue(HasErrorProperty);
			set => SetValue(HasErrorProperty, value);
		}

		public string ErrorMessage
		{
			get => (string)GetValue(ErrorMessageProperty);
			set => SetValue(ErrorMessageProperty, value);
		}
		#endregion

		#region Constructors
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		/// <summary>
		/// Creates a modal dialog instance. Use the <see cref="ShowAsync"/> method to be
		/// able to await for the result of the choice.
		/// </summary>
		public PickerView()
		{
			// The default style keyed to PickerView supplies the template that holds PART_List;
			// without it no template is applied, _listView stays null and nothing scrolls.
			this.DefaultStyleKey = typeof(PickerView);
		}

		#region TPickerForm
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		/// <summary>
		/// Creates a modal dialog instance for the provided <see cref="PickerFormGroup"/>.
		/// Use the <see cref="ShowAsync"/> method to be able to await for the result of the choice.
		/// </summary>
		/// <param name="pickerForm">The <see cref="PickerFormGroup"/> the dialog is opened from.</param>
		public PickerView(PickerFormGroup pickerForm)
		{
			this.DefaultStyleKey = typeof(PickerView);
		}
		#endregion
		#endregion

		#region UI
		/// <summary>
		/// This stays null until a template is applied, or if the template has no ListView named
		/// PART_List; every method that uses it checks for null first.
		/// </summary>
		private ListView _listView;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// The as cast yields null rather than throwing when the part is missing or is not a
			// ListView, and the check below then stops further setup.
			_listView = this.GetTemplateChild("PART_List") as ListView;

			if (_listView == null)
				return;
			
			_listView.SelectedItem = SelectedItem;
			// The Loaded handler is attached to the list found by each template application.
			_listView.Loaded += OnListViewLoaded;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnListViewLoaded(object sender, RoutedEventArgs e)
		{
			// TryEnqueue runs the scroll on a later turn of the UI thread instead of inside
			// Loaded; its result is discarded, so if the queue refuses the work, no scroll takes
			// place.
			_ = DispatcherQueue.TryEnqueue(() => SetSelectedItem(SelectedItem));
		}

		/// <summary>
		/// Each call creates a new source, stores it for completion elsewhere and waits on it; the
		/// awaited bool is ignored and the result is always null.
		/// </summary>
		public async Task<object> ShowAsync()
		{
			var closeTask = new TaskCompletionSource<bool>();
			_selectedItemTask = closeTask;

			await closeTask.Task;

			return null;
		}

		/// <summary>
		/// Does a linear search of the list's Items using Equals and scrolls the first match to the
		/// top edge. With items A, B, C and selectedItem B, B is scrolled to the top. A null
		/// selectedItem makes the ?. chain yield null, so ?? false is used and nothing scrolls; an
		/// item that is not found leaves the scroll position as it was.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetSelectedItem(object? selectedItem)
		{
			if (_listView is null)
				return;

			// find the item and scroll the list to it
			foreach (var item in _listView.Items)
			{
				if (selectedItem?.Equals(item) ?? false)
				{
					_listView.ScrollIntoView(item, ScrollIntoViewAlignment.Leading);
					break;
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void OnSelectedItemChanged(global::Microsoft.UI.Xaml.DependencyObject d, global::Microsoft.UI.Xaml.DependencyPropertyChangedEventArgs e)
		{
			// Registered only for PickerView, so the cast holds; e.NewValue is the value just
			// assigned.
			var instance = (PickerView) d;
			instance.SetSelectedItem(e.NewValue);
		}
		#endregion
	}
}
