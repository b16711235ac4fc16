/*
 * Provides a form-group control that lets a user pick one file and shows the picked file's name. A
 * bound SelectFileCommand takes over choosing completely, and the built-in Choose handler then
 * does nothing. When no command is bound, the handler opens the system picker and writes the
 * result to Files. The change callback on Files then copies the file's name into SelectedText, so
 * the shown text follows the picked file.
 */
namespace NorneVex.Controls
{
    public sealed partial class FilePickerFormGroup : FormGroupBase
    {
        /// <summary>
        /// A null default means the built-in picker is used until a command is bound.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty SelectFileCommandProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
        "SelectFileCommand", 
        typeof(global::System.Windows.Input.ICommand), 
        typeof(global::NorneVex.Controls.FilePickerFormGroup),
        new global::Microsoft.UI.Xaml.FrameworkPropertyMetadata(default(global::System.Windows.Input.ICommand), global::Microsoft.UI.Xaml.FrameworkPropertyMetadataOptions.None, default(global::Microsoft.UI.Xaml.PropertyChangedCallback)));

        /// <summary>
        /// Holds the displayed name. Every change to Files overwrites whatever was written here
        /// before.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty SelectedTextProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
        "SelectedText", 
        typeof(string), 
        typeof(global::NorneVex.Controls.FilePickerFormGroup),
        new global::Microsoft.UI.Xaml.FrameworkPropertyMetadata(default(string), global::Microsoft.UI.Xaml.FrameworkPropertyMetadataOptions.None, default(global::Microsoft.UI.Xaml.PropertyChangedCallback)));

		/// <summary>
		/// Gets or sets the <see cref="SelectFileCommand"/> property.
		/// </summary>
		public global::System.Windows.Input.ICommand SelectFileCommand
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
			get => (global::System.Windows.Input.ICommand)this.GetValue(SelectFileCommandProperty);
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
			set => this.SetValue(SelectFileCommandProperty, value);
		}

		/// <summary>
		/// Gets or sets the <see cref="SelectedText"/> property.
		/// </summary>
		public string SelectedText
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
			get => (string)this.GetValue(SelectedTextProperty);
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
			set => this.SetValue(SelectedTextProperty, value);
		}

        /// <summary>
        /// The file picked, bound two-way to a form's attachment; its name shows as SelectedText.
        /// </summary>
        public static readonly global::Microsoft.UI.Xaml.DependencyProperty FilesProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
        "Files",
        typeof(global::Windows.Storage.StorageFile),
        typeof(global::NorneVex.Controls.FilePickerFormGroup),
        new global::Microsoft.UI.Xaml.PropertyMetadata(default(global::Windows.Storage.StorageFile), (d, e) => ((FilePickerFormGroup)d).SelectedText = (e.NewValue as global::Windows.Storage.StorageFile)?.Name));

        /// <summary>
        /// Setting this property to another file runs the change callback. Picking report.pdf, for
        /// example, sets SelectedText to "report.pdf", and setting it to null clears SelectedText
        /// to null.
        /// </summary>
        public global::Windows.Storage.StorageFile Files
        {
            get => (global::Windows.Storage.StorageFile)this.GetValue(FilesProperty);
            set => this.SetValue(FilesProperty, value);
        }

        /// <summary>
        /// Without a SelectFileCommand, Choose opens the system file picker itself; a cancelled
        /// pick keeps the file chosen before.
        /// </summary>
        private async void OnChoose(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            // A bound command handles the choosing itself, so opening a second picker here would
            // be redundant.
            if (SelectFileCommand != null)
                return;
            var picker = new global::Windows.Storage.Pickers.FileOpenPicker();
            // The picker needs at least one filter entry, and "*" allows files of every type.
            picker.FileTypeFilter.Add("*");
            // On cancel, the ?? reassigns the current file. Because the value does not change, the
            // callback does not run and SelectedText stays as it was. As an async void handler,
            // any exception thrown by the picker propagates unobserved to the UI thread.
            Files = await picker.PickSingleFileAsync() ?? Files;
        }

        public FilePickerFormGroup()
        {
            // Loads the markup content, which is where the Choose button's handler is expected to
            // be attached.
            this.InitializeComponent();
        }
    }
}
