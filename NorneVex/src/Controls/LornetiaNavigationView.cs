/*
 * A NavigationView that keeps a stack of pages, each hosted in its own ContentPresenter inside one
 * content grid. InsertPage pushes a page and hides the one beneath. RemovePage pops a page and
 * shows the new top again, while ClearStack keeps only the bottom and top entries. Until
 * OnApplyTemplate has found the grid, InsertPage only records the page, and OnApplyTemplate then
 * builds the stack and inserts it. After each change, back availability, StackCount and
 * back-button visibility are derived from the stack size. Back requests go to the navigation
 * service, and the pane side follows the flow direction on load and on language changes.
 */
using System.ComponentModel;
using NorneVex.Interfaces;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Animation;

namespace NorneVex.Controls;

[TemplatePart(Name = "ContentRootGrid", Type = typeof(Grid))]
public sealed partial class LornetiaNavigationView : NavigationView
{
	/// <summary>
	/// Grid that holds one ContentPresenter per stacked page; it stays null until OnApplyTemplate
	/// runs, and InsertPage checks that to defer insertion.
	/// </summary>
	private Grid _contentRoot;
	/// <summary>
	/// Index 0 is the bottom page and the last entry is the visible top page.
	/// </summary>
	private IList<NavigationBag> _stack;
	private int _goBackGate;
	private BasePage _currentPage;

	public static readonly DependencyProperty PaneDirectionProperty = DependencyProperty.Register(
		nameof(PaneDirection),
		typeof(SplitViewPanePlacement),
		typeof(LornetiaNavigationView),
		new PropertyMetadata(SplitViewPanePlacement.Left));

	public static readonly DependencyProperty CanGoBackProperty = DependencyProperty.Register(
		nameof(CanGoBack),
		typeof(bool),
		typeof(LornetiaNavigationView),
		new PropertyMetadata(false));

	public static readonly DependencyProperty StackCountProperty = DependencyProperty.Register(
		nameof(StackCount),
		typeof(int),
		typeof(LornetiaNavigationView),
		new PropertyMetadata(0));

	public SplitViewPanePlacement PaneDirection
	{
		set => SetValue(PaneDirectionProperty, value);
	}

	public bool CanGoBack
	{
		set => SetValue(CanGoBackProperty, value);
	}

	public int StackCount
	{
		set => SetValue(StackCountProperty, value);
	}

	public BasePage CurrentPage
	{
		get => _currentPage;
		private set => _currentPage = value;
	}

	public LornetiaNavigationView()
	{
		AlwaysShowHeader = false;

		PaneDisplayMode = NavigationViewPaneDisplayMode.LeftMinimal;
		IsBackButtonVisible = NavigationViewBackButtonVisible.Collapsed;
		IsBackEnabled = false;

		// Starts with a visible empty page, so OnApplyTemplate always has a bottom page to insert.
		CurrentPage = new BasePage() { IsVisible = true };

		Loaded += (s, e) => UpdatePaneDirection();
		// The back button does not pop the stack itself; it hands the request to
		// INavigationService.
		BackRequested += async (s, e) => await NorneVex.App.GetService<INavigationService>().GoBack();

		// A language switch can change FlowDirection, so the pane side is recomputed whenever the
		// language changes.
		NorneVex.App.GetService<ILanguageService>().LanguageChanged += OnLanguageChanged;
	}

	protected override void OnApplyTemplate()
	{
		base.OnApplyTemplate();

		// The default NavigationView template has no ContentRootGrid; the pages then stack in a grid
		// that is the view's content.
		_contentRoot = GetTemplateChild("ContentRootGrid") as Grid ?? (Grid)(Content ??= new Grid());

		// A non-empty stack is kept, so applying the template again does not insert CurrentPage a
		// second time.
		if (_stack is not { Count: > 0 })
		{
			_stack = new List<NavigationBag>();

			InsertPage(CurrentPage);
		}
	}

	/// <summary>
	/// True while the menu pane is closed.
	/// </summary>
	public bool IsHidden
	{
		get => !IsPaneOpen;
		set => IsPaneOpen = !value;
	}

	/// <summary>
	/// True while the menu is open over the content, as in the narrow (minimal) layout.
	/// </summary>
	public bool IsMobileToggled => DisplayMode == NavigationViewDisplayMode.Minimal && IsPaneOpen;

	public void Hide() => IsPaneOpen = false;

	public void SetSelectedMenuItem(string route)
	{
		// Items are matched by the string form of their Tag; if no item matches, SelectedItem
		// becomes null and the selection is cleared.
		SelectedItem = MenuItems.OfType<NavigationViewItem>().FirstOrDefault(i => i.Tag?.ToString() == route);
	}

	private void OnLanguageChanged(object? sender, AppLanguage e)
		=> UpdatePaneDirection();

	private void UpdatePaneDirection()
	{
		PaneDirection = FlowDirection == FlowDirection.LeftToRight
			? SplitViewPanePlacement.Left
			: SplitViewPanePlacement.Right;
	}

	public void InsertPage(BasePage page)
	{
		// Before the template is applied there is no grid yet; OnApplyTemplate then inserts the
		// current page.
		if (_contentRoot is null)
		{
			CurrentPage = page;
			return;
		}

		if (_stack is not { Count: > 0 })
		{
			_stack = new List<NavigationBag>();
		}

		var container = new ContentPresenter();
		var target = new NavigationBag(container, page);

		// The page below stays in the tree, hidden under the new one until RemovePage shows it again.
		if (_stack.LastOrDefault()?.Content is { } below && below != page)
			below.IsVisible = false;

		page.IsVisible = true;
		_contentRoot.Children.Add(container);
		container.Content = page;

		if (_stack.Contains(target))
		{
			_stack.Remove(target);
		}

		_stack.Add(target);
		CurrentPage = page;
		// With one page the back button is disabled and collapsed; after a second InsertPage the
		// count is 2, so back is enabled and the button is shown.
		CanGoBack = IsBackEnabled = _stack.Count > 1;
		StackCount = _stack.Count;
		IsBackButtonVisible = _stack.Count == 1 ? NavigationViewBackButtonVisible.Collapsed : NavigationViewBackButtonVisible.Visible;
	}

	private void RemovePage(NavigationBag bag)
	{
		// The page's presenter leaves the grid together with its stack entry.
		_stack.Remove(bag);
		_contentRoot.Children.Remove(bag.Container);

		var top = _stack.LastOrDefault();
		// If the stack is now empty, CurrentPage keeps referring to the removed page.
		if (top?.Content is not null)
		{
			var page = top.Content;
			CurrentPage = page;

			page.IsVisible = true;
		}

		CanGoBack = IsBackEnabled = _stack.Count > 1;
		StackCount = _stack.Count;
		IsBackButtonVisible = _stack.Count == 1 ? NavigationViewBackButtonVisible.Collapsed : NavigationViewBackButtonVisible.Visible;
	}

	private void ClearStack()
	{
		if (_stack.Count == 0)
		{
			return;
		}

		// ClearStack removes everything except the bottom and top entries, so a stack [A, B, C, D]
		// becomes [A, D], and stacks of one or two are left as they are.
		var bag = _stack.Last();

		// Clear stack except bottom and top
		var pages = _stack.Where(item => item != _stack[0] && item != bag).ToList();

		// The list was copied with ToList because RemovePage changes _stack during this loop.
		foreach (var page in pages)
		{
			RemovePage(page);
		}

		CanGoBack = IsBackEnabled = _stack.Count > 1;
		StackCount = _stack.Count;
		IsBackButtonVisible = _stack.Count == 1 ? NavigationViewBackButtonVisible.Collapsed : NavigationViewBackButtonVisible.Visible;
	}
}
