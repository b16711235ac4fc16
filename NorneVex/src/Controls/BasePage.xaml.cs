/*
 * Base page that exposes dependency properties for its header, navigation bar, back button,
 * notification badge and text direction, and runs entrance and exit animations. OnApplyTemplate
 * looks up a transform, a storyboard, a root grid and a badge; each animation method returns early
 * when a part it needs is missing. Each animation adds one DoubleAnimation to the shared
 * storyboard, subscribes OnAnimationCompleted and begins it. On completion, every view model in
 * ViewModels is awaited through OnLoadedAsync, then the handler is removed and the storyboard
 * emptied. When OnPageLoaded runs, the page always fades in.
 */
using System;
using System.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Shapes;
using Newtonsoft.Json.Linq;
using NVector = System.Numerics.Vector3;
using System.Runtime.CompilerServices;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;
using System;
using System.Linq;
using System.Windows.Input;
using NorneVex.ViewModels;
using Microsoft.Extensions.Logging;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;

#pragma warning disable 105
namespace NorneVex.Controls
{
    public partial class BasePage : Page
    {
        /// <summary>
        /// Template parts looked up in OnApplyTemplate; each stays null when the template has no
        /// element of that name and type.
        /// </summary>
        Microsoft.UI.Xaml.Media.CompositeTransform? _transform;
        /// <summary>
        /// One storyboard shared by every animation method: each call adds a child and subscribes
        /// OnAnimationCompleted, and that handler clears the children and unsubscribes, so the next
        /// animation starts from an empty storyboard.
        /// </summary>
        Microsoft.UI.Xaml.Media.Animation.Storyboard?  _storyBorad;
        Grid? _rootGrid;
        /// <summary>
        /// Badge whose visibility OnNotificationCountPropertyChanged switches; null until
        /// OnApplyTemplate has run.
        /// </summary>
        TextBlock? _notifcationBadge;
        Border? _notificationContainer;
        /// <summary>
        /// As with most properties here, the wrapper is set-only, so the value can be read only
        /// through GetValue(GoBackCommandProperty) or by binding to the property.
        /// </summary>
        public static readonly DependencyProperty GoBackCommandProperty = DependencyProperty.Register(nameof(GoBackCommand), typeof(ICommand), typeof(BasePage), new PropertyMetadata(default));
        public ICommand GoBackCommand
        {
            set
            {
                this.SetValue(BasePage.GoBackCommandProperty, value);

            }
        }

        public string BackGlyph { get; }

        public string BackIcon { get; }

        /// <summary>
        /// The callback re-evaluates the compiled bindings whenever the value changes, including
        /// changes made through SetValue or a binding; the ?. skips the update while Bindings does
        /// not exist yet.
        /// </summary>
        public static readonly DependencyProperty ShowHeaderProperty = DependencyProperty.Register(nameof(ShowHeader), typeof(bool), typeof(BasePage), new PropertyMetadata(default, new PropertyChangedCallback((d, e) =>
        {
            ((BasePage)d).Bindings?.Update();
        })));
        public Boolean ShowHeader
        {
            set
            {
                this.SetValue(BasePage.ShowHeaderProperty, value);
                // This update also runs when the new value equals the old one, a case in which the
                // dependency property callback is not raised.
                this.Bindings?.Update();
            }
        }
        public static readonly DependencyProperty ShowBackButtonProperty = DependencyProperty.Register(nameof(ShowBackButton), typeof(bool), typeof(BasePage), new PropertyMetadata(default));
        public Boolean ShowBackButton
        {
            set
            {
                this.SetValue(BasePage.ShowBackButtonProperty, value);

            }
        }
        public static readonly DependencyProperty LoadControlsProperty = DependencyProperty.Register(nameof(LoadControls), typeof(bool), typeof(BasePage), new PropertyMetadata(default, new PropertyChangedCallback((d, e) =>
        {
            ((BasePage)d).Bindings?.Update();
        })));
        public Boolean LoadControls
        {
            set
            {
                this.SetValue(BasePage.LoadControlsProperty, value);
                this.Bindings?.Update();
            }
        }
        /// <summary>
        /// Both the callback and the setter pass the name to OnNotifyPropertyChanged, so a changing
        /// value set through the wrapper reaches it twice.
        /// </summary>
        public static readonly DependencyProperty PageAnimationProperty = DependencyProperty.Register(nameof(PageAnimation), typeof(PageTransitionAnimation), typeof(BasePage), new PropertyMetadata(default(PageTransitionAnimation), (s, e) => ((BasePage)s)?.OnNotifyPropertyChanged(nameof(PageAnimation))));
        public PageTransitionAnimation PageAnimation
        {
            // SetEntranceAnimation reads this getter to choose the entrance when the stack is not
            // cleared.
            get => (PageTransitionAnimation)GetValue(PageAnimationProperty);
            set
            {
                this.SetValue(BasePage.PageAnimationProperty, value);
                OnNotifyPropertyChanged(nameof(PageAnimation));
            }
        }
        public static readonly DependencyProperty RouteProperty = DependencyProperty.Register(nameof(Route), typeof(string), typeof(BasePage), new PropertyMetadata(default));
        public string Route
        {
            set
            {
                this.SetValue(BasePage.RouteProperty, value);

            }
        }
        public static readonly DependencyProperty FlowProperty = DependencyProperty.Register(nameof(Flow), typeof(ElementFlowDirection), typeof(BasePage), new PropertyMetadata(default));
        public ElementFlowDirection Flow
        {
            set
            {
                this.SetValue(BasePage.FlowProperty, value);

            }
        }
        public static readonly DependencyProperty ShowNavigationBarProperty = DependencyProperty.Register(nameof(ShowNavigationBar), typeof(Boolean), typeof(BasePage), new PropertyMetadata(default, new PropertyChangedCallback((d, e) =>
        {
            ((BasePage)d).Bindings?.Update();
        })));
        public bool ShowNavigationBar
        {
            set
            {
                this.SetValue(BasePage.ShowNavigationBarProperty, value);
                Bindings?.Update();
            }
        }
        public static readonly DependencyProperty IsRtlProperty = DependencyProperty.Register(nameof(IsRtl), typeof(Boolean), typeof(BasePage), new PropertyMetadata(default, new PropertyChangedCallback((d, e) =>
        {
            ((BasePage)d).Bindings?.Update();
        })));
        public bool IsRtl
        {
            set
            {
                this.SetValue(BasePage.IsRtlProperty, value);
                this.Bindings?.Update();
            }
        }
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(BasePage), new PropertyMetadata(default));
        public string Title
        {
            set
            {
                this.SetValue(BasePage.TitleProperty, value);
            }
        }
        public static readonly DependencyProperty StackCountProperty = DependencyProperty.Register(nameof(StackCount), typeof(int), typeof(BasePage), new PropertyMetadata(default));
        public int StackCount
        {
            set
            {
                this.SetValue(BasePage.StackCountProperty, value);

            }
        }
        public static readonly DependencyProperty ShowNotificationCommandProperty = DependencyProperty.Register(nameof(ShowNotificationCommand), typeof(ICommand), typeof(BasePage), new PropertyMetadata(default));
        public ICommand ShowNotificationCommand
        {

            set
            {
                this.SetValue(BasePage.ShowNotificationCommandProperty, value);
            }
        }
        /// <summary>
        /// The count is held as a string; OnNotificationCountPropertyChanged parses it to decide
        /// whether the badge shows.
        /// </summary>
        public static readonly DependencyProperty NotificationCountProperty = DependencyProperty.Register(
  nameof(NotificationCount),
  typeof(string),
  typeof(BasePage),
  new PropertyMetadata(default(string), OnNotificationCountPropertyChanged)
);

        public string NotificationCount
        {

            set
            {
                this.SetValue(BasePage.NotificationCountProperty, value);
            }
        }
        private static void OnNotificationCountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Does nothing before OnApplyTemplate has found PART_NotificationBadge, and the code
            // here does not re-apply an earlier value once the badge appears.
            if (d is BasePage page && page._notifcationBadge != null)
            {
                if (e.NewValue is string notificationCount)
                {
                    // "3" makes the badge visible, while "0" or "-2" collapse it. A null or
                    // non-numeric value such as "abc" fails the checks and leaves the visibility
                    // as it was.
                    if (int.TryParse(notificationCount, out int count))
                    {
                        if (count > 0)
                        {
                            page._notifcationBadge.Visibility = Visibility.Visible;

                        }
                        else
                        {
                            page._notifcationBadge.Visibility = Visibility.Collapsed;
                        }
                    }
                }


            }
        }
        /// <summary>
        /// Uses the same refresh pattern as ShowHeader: the callback and the setter both update the
        /// compiled bindings.
        /// </summary>
        public static readonly DependencyProperty ShowBadgeContainerProperty = DependencyProperty.Register(
    nameof(ShowBadgeContainer),
    typeof(bool),
    typeof(BasePage),
    new PropertyMetadata(default(bool), new PropertyChangedCallback((d, e) =>
   {
       ((BasePage)d).Bindings?.Update();
   })));

        public bool ShowBadgeContainer
        {
            set
            {
                this.SetValue(BasePage.ShowBadgeContainerProperty, value);
                this.Bindings?.Update();
            }
        }
        public static readonly DependencyProperty ShowNotificationBellProperty = DependencyProperty.Register(
             nameof(ShowNotificationBell),
             typeof(bool),
             typeof(BasePage),
             new PropertyMetadata(default));

        public bool ShowNotificationBell
        {
            set
            {
                this.SetValue(BasePage.ShowNotificationBellProperty, value);
            }
        }

        public BasePage()
        {
            this.InitializeComponent();
            SetupBindings();
        }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // GetTemplateChild returns null for a missing name, and each as cast gives null for an
            // element of another type; either way, the animation methods that need that part
            // return without animating.
            _transform = this.GetTemplateChild("PART_MainGridTransform") as CompositeTransform;


            _storyBorad= this.GetTemplateChild("PART_Anim") as Storyboard;
            _rootGrid = this.GetTemplateChild("RootGridElement") as Microsoft.UI.Xaml.Controls.Grid;
            _notifcationBadge = this.GetTemplateChild("PART_NotificationBadge") as Microsoft.UI.Xaml.Controls.TextBlock;
            _notificationContainer = this.GetTemplateChild("PART_BadgeContainer") as Microsoft.UI.Xaml.Controls.Border;

        }

        /// <summary>
        /// A shown page fades in; its view models load when that ends.
        /// </summary>
        private void OnPageLoaded(object sender, RoutedEventArgs e)
        {
            // Uno applies no template to a Page, so the template's storyboard may be missing; the
            // fade-in animates the page itself and needs only a storyboard.
            _storyBorad ??= new Storyboard();
            // Passing true forces FadeIn regardless of PageAnimation, and FadeIn needs only the
            // storyboard ensured above.
            SetEntranceAnimation(true);
        }

        public void SlideFromBottom()
        {
            
            if(_transform ==null || _storyBorad==null) 
            return;
            // Starts one page height below the final position: with ActualHeight 600 the content
            // begins at TranslateY 600 and eases up to 0.
            _transform.TranslateY = this.ActualHeight;
            DoubleAnimation animation = new DoubleAnimation
            {
                To = 0,
                Duration = new TimeSpan(0, 0, 0, 0, AnimationDuration),
                EasingFunction = new CubicEase() { EasingMode = EasingMode.EaseInOut },
                EnableDependentAnimation = true,
            };
            Storyboard.SetTargetProperty(animation, "TranslateY");
            Storyboard.SetTarget(animation, _transform);

            _storyBorad.Children.Add(animation);
            // The handler is added on every call and removed once, in OnAnimationCompleted, after
            // the view models have loaded.
            _storyBorad.Completed += OnAnimationCompleted;
            _storyBorad.Begin();
        }

        public void SlideFromTop()
        {
            // SlideFromTop is the only entrance that also needs the root grid, because it measures
            // the grid rather than the page.
            if (_transform == null || _storyBorad == null || _rootGrid==null)
                return;
            // A grid 500 high starts the content at TranslateY -500, above its place, and slides
            // it down to 0.
            _transform.TranslateY = -_rootGrid.ActualHeight;
            DoubleAnimation animation = new DoubleAnimation
            {
                To = 0,
                Duration = new TimeSpan(0, 0, 0, 0, AnimationDuration),
                EasingFunction = new CubicEase() { EasingMode = EasingMode.EaseInOut },
                EnableDependentAnimation = true,
            };
            Storyboard.SetTargetProperty(animation, "TranslateY");
            Storyboard.SetTarget(animation, _transform);

            _storyBorad.Children.Add(animation);
            _storyBorad.Completed += OnAnimationCompleted;
            _storyBorad.Begin();
        }

        public void SlideFromLeft() {
            if (_transform == null || _storyBorad == null)
                return;
            // A page 800 wide starts at TranslateX -800, fully past the left edge, and slides to
            // 0.
            _transform.TranslateX = -ActualWidth;
            DoubleAnimation animation = new DoubleAnimation
            {
                To = 0,
                Duration = new TimeSpan(0, 0, 0, 0, AnimationDuration),
                EasingFunction = new CubicEase() { EasingMode = EasingMode.EaseInOut },
                EnableDependentAnimation = true,
            };
            Storyboard.SetTargetProperty(animation, "TranslateX");
            Storyboard.SetTarget(animation, _transform);

            _storyBorad.Children.Add(animation);
            _storyBorad.Completed += OnAnimationCompleted;
            _storyBorad.Begin();
        }

        public void SlideFromRight()
        {
            if (_transform == null || _storyBorad == null)
                return;
            // Mirror of SlideFromLeft: on a page 800 wide the content starts at TranslateX 800 and
            // slides left to 0.
            _transform.TranslateX = ActualWidth;
            DoubleAnimation animation = new DoubleAnimation
            {
                To = 0,
                Duration = new TimeSpan(0, 0, 0, 0, AnimationDuration),
                EasingFunction = new CubicEase() { EasingMode = EasingMode.EaseInOut },
                EnableDependentAnimation = true,
            };
            Storyboard.SetTargetProperty(animation, "TranslateX");
            Storyboard.SetTarget(animation, _transform);

            _storyBorad.Children.Add(animation);
            _storyBorad.Completed += OnAnimationCompleted;
            _storyBorad.Begin();
        }

        public void SlideToRight()
        {
            if (_transform == null || _storyBorad == null)
                return;
            // Exit slides first reset the offset to 0 and then animate away; on a page 800 wide
            // SlideToRight ends at TranslateX 800, leaving the content off screen.
            _transform.TranslateX = 0;
            DoubleAnimation animation = new DoubleAnimation
            {
                To = this.ActualWidth,
                Duration = new TimeSpan(0, 0, 0, 0, AnimationDuration),
                EasingFunction = new CubicEase() { EasingMode = EasingMode.EaseInOut },
                EnableDependentAnimation = true,
            };
            Storyboard.SetTargetProperty(animation, "TranslateX");
            Storyboard.SetTarget(animation, _transform);

            _storyBorad.Children.Add(animation);
            _storyBorad.Completed += OnAnimationCompleted;
            _storyBorad.Begin();
        }

        public void SlideToLeft()
        {
            if (_transform == null || _storyBorad == null)
                return;
            // Ends at minus the page width, for example TranslateX -800 on a page 800 wide.
            _transform.TranslateX = 0;
            DoubleAnimation animation = new DoubleAnimation
            {
                To = -this.ActualWidth,
                Duration = new TimeSpan(0, 0, 0, 0, AnimationDuration),
                EasingFunction = new CubicEase() { EasingMode = EasingMode.EaseInOut },
                EnableDependentAnimation = true,
            };
            Storyboard.SetTargetProperty(animation, "TranslateX");
            Storyboard.SetTarget(animation, _transform);

            _storyBorad.Children.Add(animation);
            _storyBorad.Completed += OnAnimationCompleted;
            _storyBorad.Begin();
        }

        public void FadeOut()
        {
            // Requires the transform part as well, although the animation targets the page's own
            // Opacity. With no From value, it fades from the current opacity to 0.
            if (_transform == null || _storyBorad == null)
                return;
            DoubleAnimation animation = new DoubleAnimation
            {
                To = 0,
                Duration = new TimeSpan(0, 0, 0, 0, AnimationDuration),
                EasingFunction = new CubicEase() { EasingMode = EasingMode.EaseInOut },
                EnableDependentAnimation = true,
            };
            Storyboard.SetTargetProperty(animation, "(UIElement.Opacity)");
            Storyboard.SetTarget(animation, this);

            _storyBorad.Children.Add(animation);
            // Completion still runs OnAnimationCompleted, so the view models' OnLoadedAsync also
            // runs after a fade-out.
            _storyBorad.Completed += OnAnimationCompleted;
            _storyBorad.Begin();
        }

        public void FadeIn()
        {
            // Needs only the storyboard, which OnPageLoaded creates when the template provides
            // none.
            if (_storyBorad == null)
                return;
            // The assignments inside the initializer set the page's Opacity to 0 and then to 1 as
            // side effects. From ends up as 0 and To as 1, and the page's local Opacity is left at
            // 1 while the animation drives it up from 0.
            DoubleAnimation animation = new DoubleAnimation
            {
                From = this.Opacity=0,
                To = this.Opacity=1,
                Duration = new TimeSpan(0, 0, 0, 0, AnimationDuration),
                EasingFunction = new CubicEase() { EasingMode = EasingMode.EaseInOut },
                EnableDependentAnimation = true,
            };
            // The parenthesized path names the attached UIElement.Opacity property on the target
            // set below, the page itself.
            Storyboard.SetTargetProperty(animation, "(UIElement.Opacity)");
            Storyboard.SetTarget(animation, this);

            _storyBorad.Children.Add(animation);
            _storyBorad.Completed += OnAnimationCompleted;
            _storyBorad.Begin();
        }

        public void SetEntranceAnimation(Boolean isClearStack)
        {
            // With isClearStack false and PageAnimation set to SlideFromTop, the entrance runs
            // SlideFromTop and so also needs the root grid part.
            if (isClearStack)
                FadeIn();
            else
            {
                // Clear-stack navigation always fades in, whatever PageAnimation is. Otherwise
                // PageAnimation picks the entrance; any other value slides from the left.
                switch (PageAnimation)
                {
                    case PageTransitionAnimation.SlideFromRight:
                        SlideFromRight();
                        break;
                    case PageTransitionAnimation.SlideFromLeft:
                        SlideFromLeft();
                        break;
                    case PageTransitionAnimation.SlideFromBottom:
                        SlideFromBottom();
                        break;
                    case PageTransitionAnimation.SlideFromTop:
                        SlideFromTop();
                        break;
                    case PageTransitionAnimation.FadeIn:
                        FadeIn();
                        break;
                    default:
                        SlideFromLeft();
                        break;
                }
            }
        }
        private void OnToggleMenuClicked(object sender, RoutedEventArgs e)
        {
            // The menu toggles only when the window's content is a Shell; for any other content
            // the as cast gives null and the click does nothing.
            var appPresenter = App.GetService<Window>().Content as Shell;
            appPresenter?.ToggleMenu();
        }

        private async void OnLanguageChangeClicked(object sender, RoutedEventArgs e)
        {
            


        }

        private async void OnAnimationCompleted(object sender, object e)
        {
            // Models load one after another, each OnLoadedAsync finishing before the next starts.
            // If one throws, the remaining models are skipped and the two cleanup lines below do
            // not run.
            foreach (var model in this.ViewModels)
            {
                await model.OnLoadedAsync();
            }
            // Removal comes after all loads, so the storyboard keeps this handler and its
            // animation until loading ends. Clearing Children means the next animation method
            // begins a storyboard holding only its own animation.
            _storyBorad.Completed -= OnAnimationCompleted;
            _storyBorad.Children.Clear();
        }

        private void SetupBindings()
        {
        }

    }
}
