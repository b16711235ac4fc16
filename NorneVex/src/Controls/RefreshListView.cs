/*
 * A templated control that wraps a ListView inside a RefreshContainer and exposes its settings as
 * dependency properties. A pull-to-refresh runs RefreshCommand, or waits one second if there is
 * none. It then resets IsRefreshing and holds the refresh deferral for another half second before
 * completing it. Setting IsRefreshing to true asks the refresh visualizer to start a refresh.
 * Scroll changes are forwarded through OnScrollChanged and also move the transform part by the
 * current scroll offset. Text direction and localized strings are set each time the template is
 * applied.
 */
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using NorneVex.Interfaces;
using Windows.Foundation;

namespace NorneVex.Controls;

[TemplatePart(Name = PART_LIST_VIEW, Type = typeof(ListView))]
[TemplatePart(Name = PART_LISTVIEW_TRANSFORM, Type = typeof(CompositeTransform))]
[TemplatePart(Name = PART_REFRESH_CONTAINER, Type = typeof(RefreshContainer))]
public sealed partial class RefreshListView : Control
{
	private const string PART_LIST_VIEW = "PART_ListView";
	private const string PART_LISTVIEW_TRANSFORM = "PART_ListViewTransform";
	private const string PART_REFRESH_CONTAINER = "PART_RefreshContainer";

	private readonly ILogger _logger;

	private ListView _listView;
	private ScrollViewer _scrollViewer;
	private CompositeTransform _listViewTransform;
	private RefreshContainer _refreshContainer;
	/// <summary>
	/// Taken in RefreshRequested and completed at the end of the handler, which keeps the
	/// RefreshContainer in its refreshing state until then.
	/// </summary>
	private Deferral _deferral;

    /// <summary>
    /// Raised with the ViewChanged arguments of the inner ScrollViewer, before the transform is
    /// updated.
    /// </summary>
    public event EventHandler<ScrollViewerViewChangedEventArgs> OnScrollChanged;

    public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
		nameof(ItemsSource),
		typeof(object),
		typeof(RefreshListView),
		new PropertyMetadata(default(object)));

	public static readonly DependencyProperty ItemTemplateProperty =
		DependencyProperty.Register(nameof(ItemTemplate),
			typeof(DataTemplate),
			typeof(RefreshListView),
			new(default));

	public static readonly DependencyProperty IsRefreshingProperty = DependencyProperty.Register(
		nameof(IsRefreshing),
		typeof(bool),
		typeof(RefreshListView),
		new PropertyMetadata(false, OnRefreshingChanged));

	public static readonly DependencyProperty RefreshCommandProperty =
		DependencyProperty.Register(
			nameof(RefreshCommand),
			typeof(ICommand),
			typeof(RefreshListView),
			new PropertyMetadata(default(ICommand)));

	public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
		nameof(SelectedItem),
		typeof(object),
		typeof(RefreshListView),
		new PropertyMetadata(default(object)));

	public static readonly DependencyProperty SelectionModeProperty =
		DependencyProperty.Register(
			nameof(SelectionMode),
			typeof(ListViewSelectionMode),
			typeof(RefreshListView),
			new PropertyMetadata(ListViewSelectionMode.None));

	public static readonly DependencyProperty IsEmptyProperty =
		DependencyProperty.Register(
			nameof(IsEmpty),
			typeof(bool),
			typeof(RefreshListView),
			new PropertyMetadata(false));

	public static readonly DependencyProperty HasErrorProperty =
		DependencyProperty.Register(
			nameof(HasError),
			typeof(bool),
			typeof(RefreshListView),
			new PropertyMetadata(false));

	public static readonly DependencyProperty ErrorMessageProperty =
		DependencyProperty.Register(
			nameof(ErrorMessage),
			typeof(string),
			typeof(RefreshListView),
			new PropertyMetadata(default(string)));

	public static readonly DependencyProperty PullToRefreshMessageProperty =
		DependencyProperty.Register(
			nameof(PullToRefreshMessage),
			typeof(string),
			typeof(RefreshListView),
			new PropertyMetadata(default(string)));

	public static readonly DependencyProperty ErrorTitleMessageProperty =
		DependencyProperty.Register(
			nameof(ErrorTitleMessage),
			typeof(string),
			typeof(RefreshListView),
			new PropertyMetadata(default(string)));

	public static readonly DependencyProperty FlowProperty = DependencyProperty.Register(
		nameof(Flow),
		typeof(ElementFlowDirection),
		typeof(RefreshListView),
		new PropertyMetadata(ElementFlowDirection.LeftToRight));

	/// <summary>
	/// Null until OnApplyTemplate has run.
	/// </summary>
	public ListView ListViewControl => _listView;

	public object ItemsSource
	{
		set => SetValue(ItemsSourceProperty, value);
	}

	public DataTemplate ItemTemplate
	{
		set => SetValue(ItemTemplateProperty, value);
	}

	public bool IsRefreshing
	{
		set => SetValue(IsRefreshingProperty, value);
	}

	public ICommand RefreshCommand
	{
		set => SetValue(RefreshCommandProperty, value);
	}

	public object SelectedItem
	{
		set => SetValue(SelectedItemProperty, value);
	}

	public ListViewSelectionMode SelectionMode
	{
		set => SetValue(SelectionModeProperty, value);
	}

	public bool IsEmpty
	{
		set => SetValue(IsEmptyProperty, value);
	}

	public bool HasError
	{
		set => SetValue(HasErrorProperty, value);
	}

	public string ErrorMessage
	{
		set => SetValue(ErrorMessageProperty, value);
	}

	public string PullToRefreshMessage
	{
		get => (string)GetValue(PullToRefreshMessageProperty);
		private set => SetValue(PullToRefreshMessageProperty, value);
	}

	public string ErrorTitleMessage
	{
		get => (string)GetValue(ErrorTitleMessageProperty);
		private set => SetValue(ErrorTitleMessageProperty, value);
	}

	public ElementFlowDirection Flow
	{
		get => (ElementFlowDirection)GetValue(FlowProperty);
		private set => SetValue(FlowProperty, value);
	}

	public RefreshListView()
	{
		this.DefaultStyleKey = typeof(RefreshListView);
	}

	protected override void OnApplyTemplate()
	{
		base.OnApplyTemplate();

		// The refresh handler and SetScrollViewer use these parts without null checks, so they
		// assume the template supplies all three.
		_listView = GetTemplateChild(PART_LIST_VIEW) as ListView;

		_listViewTransform = GetTemplateChild(PART_LISTVIEW_TRANSFORM) as CompositeTransform;

		_refreshContainer = GetTemplateChild(PART_REFRESH_CONTAINER) as RefreshContainer;

		_refreshContainer.RefreshRequested += async (sender, args) =>
		{
			// A refresh makes the list visible again and clears the error state before any work
			// starts.
			_listView.Visibility = Visibility.Visible;
			HasError = false;
			_deferral = args.GetDeferral();

			if (GetValue(RefreshCommandProperty) is ICommand refreshCommand)
			{
				// ICommand.Execute returns void, so any asynchronous work the command starts is
				// not awaited before the indicator is reset.
				refreshCommand.Execute(default);
			}
			else
			{
				// Without a command, the indicator still shows for about one second.
				await Task.Delay(1000);
			}

			// Setting false does not call RequestRefresh in OnRefreshingChanged, so this reset
			// cannot start another refresh.
			DispatcherQueue.TryEnqueue(() => { IsRefreshing = false; });

			// The deferral is completed half a second after IsRefreshing is cleared.
			await Task.Delay(500);

			_deferral.Complete();
		};

		// Only Arabic gives right-to-left; every other language gives left-to-right. The value is
		// set only when the template is applied, not when the language later changes.
		if (NorneVex.App.GetService<ILanguageService>().CurrentLanguage == AppLanguage.Arabic)
		{
			Flow = ElementFlowDirection.RightToLeft;
		}
		else
		{
			Flow = ElementFlowDirection.LeftToRight;
		}

		ErrorTitleMessage = Locator.GetLocalizedString("Error_Something_Went_Wrong_Title");
		PullToRefreshMessage = Locator.GetLocalizedString("PullToRefresh");

		// Deferred to the dispatcher so the ListView's items panel has a chance to exist before
		// its CacheLength is set.
		DispatcherQueue.TryEnqueue(() =>
		{
			if (_listView.ItemsPanelRoot is ItemsStackPanel itemsStackPanel)
			{
				itemsStackPanel.CacheLength = 1;
			}
		});

		SetScrollViewer();
	}

	private void SetScrollViewer()
	{
		// Forcing the ListView's template makes its inner ScrollViewer available to
		// GetFirstDescendant right away.
		_listView.ApplyTemplate();
		_scrollViewer = _listView.GetFirstDescendant<ScrollViewer>();

		_scrollViewer.ViewChanged += (sender, args) =>
		{
			if (OnScrollChanged is not null)
			{
				OnScrollChanged(this, args);
			}

			// Get position inside Scrollviewer
			var transformToVisual = this._scrollViewer!.TransformToVisual(_scrollViewer.Content as UIElement);
			var scrollingPoint = transformToVisual.Transform(new Point(0, 0));

			_listViewTransform!.TranslateY = scrollingPoint.Y;
		};
	}

	private static void OnRefreshingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		if (d is RefreshListView control)
		{
			// Only a change to true acts; the null checks cover a change made before the template
			// is applied.
			if ((bool)e.NewValue)
			{
				control._refreshContainer?.RefreshVisualizer?.RequestRefresh();
			}
		}
	}
}
