/*
 * Provides a form-group control for choosing a duration. It exposes four bindable values: a
 * command that starts selecting a duration, the text shown for the chosen duration, and a confirm
 * command and a cancel command. Each one is registered as a dependency property with a null
 * default and no change callback, and each is read and written only through GetValue and SetValue.
 * The class runs no logic of its own when these values change, so anything a binding or caller
 * writes is simply stored and shown.
 */
namespace NorneVex.Controls
{
    public sealed partial class DurationPickerFormGroup : FormGroupBase
    {
        private DurationPicker _picker;

        /// <summary>
        /// The registered name matches the wrapper property below, and XAML bindings find the value
        /// by that name. Because there is no change callback, assigning a command here triggers
        /// nothing inside this class.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty SelectDurationCommandProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
        "SelectDurationCommand", 
        typeof(global::System.Windows.Input.ICommand), 
        typeof(global::NorneVex.Controls.DurationPickerFormGroup),
        new global::Microsoft.UI.Xaml.FrameworkPropertyMetadata(default(global::System.Windows.Input.ICommand), global::Microsoft.UI.Xaml.FrameworkPropertyMetadataOptions.None, default(global::Microsoft.UI.Xaml.PropertyChangedCallback)));

        /// <summary>
        /// Defaults to null, so the bound text is empty until a binding or caller supplies a
        /// formatted duration. The class never computes or parses this string itself.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty SelectedDurationTextProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
        "SelectedDurationText", 
        typeof(string), 
        typeof(global::NorneVex.Controls.DurationPickerFormGroup),
        new global::Microsoft.UI.Xaml.FrameworkPropertyMetadata(default(string), global::Microsoft.UI.Xaml.FrameworkPropertyMetadataOptions.None, default(global::Microsoft.UI.Xaml.PropertyChangedCallback)));

        /// <summary>
        /// Like CancelCommand below, this is held only as a bindable value and stays null until
        /// something sets it.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty ConfirmCommandProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
        "ConfirmCommand", 
        typeof(global::System.Windows.Input.ICommand), 
        typeof(global::NorneVex.Controls.DurationPickerFormGroup),
        new global::Microsoft.UI.Xaml.FrameworkPropertyMetadata(default(global::System.Windows.Input.ICommand), global::Microsoft.UI.Xaml.FrameworkPropertyMetadataOptions.None, default(global::Microsoft.UI.Xaml.PropertyChangedCallback)));

        public static readonly global::Microsoft.UI.Xaml.DependencyProperty CancelCommandProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
        "CancelCommand", 
        typeof(global::System.Windows.Input.ICommand), 
        typeof(global::NorneVex.Controls.DurationPickerFormGroup),
        new global::Microsoft.UI.Xaml.FrameworkPropertyMetadata(default(global::System.Windows.Input.ICommand), global::Microsoft.UI.Xaml.FrameworkPropertyMetadataOptions.None, default(global::Microsoft.UI.Xaml.PropertyChangedCallback)));

		/// <summary>
		/// Gets or sets the <see cref="SelectDurationCommand"/> property.
		/// </summary>
		public global::System.Windows.Input.ICommand SelectDurationCommand
		{
			// The getter is a direct cast of the stored object, so an unset property yields null
			// rather than throwing.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
			get => (global::System.Windows.Input.ICommand)this.GetValue(SelectDurationCommandProperty);
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
			set => this.SetValue(SelectDurationCommandProperty, value);
		}

		/// <summary>
		/// Gets or sets the <see cref="SelectedDurationText"/> property.
		/// </summary>
		public string SelectedDurationText
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
			get => (string)this.GetValue(SelectedDurationTextProperty);
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
			set => this.SetValue(SelectedDurationTextProperty, value);
		}

		/// <summary>
		/// Gets or sets the <see cref="ConfirmCommand"/> property.
		/// </summary>
		public global::System.Windows.Input.ICommand ConfirmCommand
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
			get => (global::System.Windows.Input.ICommand)this.GetValue(ConfirmCommandProperty);
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
			set => this.SetValue(ConfirmCommandProperty, value);
		}

		/// <summary>
		/// Gets or sets the <see cref="CancelCommand"/> property.
		/// </summary>
		public global::System.Windows.Input.ICommand CancelCommand
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
			get => (global::System.Windows.Input.ICommand)this.GetValue(CancelCommandProperty);
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
			set => this.SetValue(CancelCommandProperty, value);
		}

        public DurationPickerFormGroup()
        {
            // Builds the markup-defined content of this partial class. It must run in the
            // constructor, before anything reads elements declared in that markup.
            this.InitializeComponent();
        }
    }
}
