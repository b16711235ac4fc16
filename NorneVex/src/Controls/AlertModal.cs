/*
 * Shows an alert card with a one-shot Lottie animation chosen by alert type. Title, message, type,
 * close command and close text are write-only dependency properties that the control template
 * reads. When the template is applied, the code finds the player and the close button. It keeps
 * the button disabled until one play of the animation completes. Clicking the button then
 * collapses the control.
 */
using Microsoft.UI.Xaml.Media.Imaging;
using Button = Microsoft.UI.Xaml.Controls.Button;
using Control = Microsoft.UI.Xaml.Controls.Control;
using TextAlign = Microsoft.UI.Xaml.TextAlignment;
using Microsoft.UI.Xaml.Media.Animation;

namespace NorneVex.Controls
{
    public sealed class AlertModal : Control
    {
        private LottiePlayer _player;
        private Button _closeButton;
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(AlertModal), new PropertyMetadata(default(string)));

        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register(nameof(Message), typeof(string), typeof(AlertModal), new PropertyMetadata(default(string)));

        public static readonly DependencyProperty TypeProperty = DependencyProperty.Register(nameof(Type), typeof(AlertType), typeof(AlertModal), new PropertyMetadata(AlertType.Success));

        public static readonly DependencyProperty CloseCommandProperty = DependencyProperty.Register(nameof(CloseCommand), typeof(ICommand), typeof(AlertModal), new PropertyMetadata(default(ICommand)));

        /// <summary>
        /// The default comes from the localizer once, when this static field is initialised, so
        /// every instance shares that one string as its default.
        /// </summary>
        public static readonly DependencyProperty CloseTextProperty
            = DependencyProperty.Register(
                nameof(CloseText),
                typeof(string),
                typeof(AlertModal),
                new PropertyMetadata(Localizer.S["SlideUpPanel_SharedFuelMap_CloseAction"]));

        public new string Title { set => SetValue(TitleProperty, value); }
        public string Message { set => SetValue(MessageProperty, value); }
        public AlertType Type { set => SetValue(TypeProperty, value); }
        public ICommand CloseCommand { set => SetValue(CloseCommandProperty, value); }
        public string CloseText { set => SetValue(CloseTextProperty, value); }

        public AlertModal() => this.DefaultStyleKey = typeof(AlertModal);

        public AlertModal(string title, AlertType type) : this()
        {
            this.Title = title;
            this.Type = type;
        }

        public AlertModal(string title, string msg, AlertType type) : this()
        {
            this.Title = title;
            this.Message = msg;
            this.Type = type;
        }

        /// <summary>
        /// Each call looks up the current template parts and attaches fresh handlers to them, so
        /// the setup below runs again whenever the template is re-applied.
        /// </summary>
        protected override async void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this._player = GetTemplateChild("Player") as LottiePlayer;

            this._closeButton = GetTemplateChild("ButtonPrimary") as Button;

            _closeButton.Click += (s, e) =>
            {
                Dismiss();
            };

            // Type is read only here and has no change callback, so setting Type after the
            // template is applied does not change the animation.
            var type = (AlertType)GetValue(TypeProperty);

            // The button stays disabled until PlayCompleted fires, so the user cannot dismiss
            // before the animation ends.
            _closeButton.IsEnabled = false;
            _player.PlayCompleted += (_, _) => _closeButton.IsEnabled = true;
            // The file is chosen by palette folder and type name: for the Success type the path
            // ends in "/Animations/Success.json" under the current partner's palette folder.
            _player.Source =$"ms-appx:///Assets/{AppSettings.Lornetia.CurrentPartner.palette}/Animations/{type}.json";
            _player.IterationParameters = new() { Count = 1, Pause = TimeSpan.FromSeconds(3) };
            _player.IsDimmed=false;
            // Success plays at 1.1 times normal speed; every other type plays at normal speed.
            _player.SpeedRatio = type == AlertType.Success ? 1.1f : 1;
            _player.Height = 120;
            _player.Width = 120;
            _player.IsAutoReverse=false;
            _player.IsLooping = false;
        }

        /// <summary>
        /// Hides the control by collapsing it; it stays in the visual tree and shows again if
        /// Visibility is set back.
        /// </summary>
        void Dismiss()
        {
            this.Visibility = Visibility.Collapsed;
        }
      }
}
