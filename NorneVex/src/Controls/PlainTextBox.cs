/*
 * Wraps a templated TextBox so that every text change is passed to TextChangedCommand, and adds a
 * delete button that clears the text. OnApplyTemplate looks up the parts by name, and the two
 * event handlers then use the stored references.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Controls
{
	public sealed partial class PlainTextBox : global::Microsoft.UI.Xaml.Controls.Control
	{
		private TextBox _textBox;
		private Button _deleteButton;

		public static readonly DependencyProperty TextChangedCommandProperty = DependencyProperty.Register(
			nameof(TextChangedCommand), typeof(ICommand), typeof(PlainTextBox), new PropertyMetadata(default(ICommand)));
		
		public static readonly DependencyProperty PlaceholderProperty = DependencyProperty.Register(
			nameof(Placeholder), typeof(string), typeof(PlainTextBox), new PropertyMetadata(default(string)));

		#region Properties
		/// <summary>
		/// Sets a command to execute when the text value of the control changes
		/// </summary>
		public ICommand TextChangedCommand
		{
			get => (ICommand)GetValue(TextChangedCommandProperty);
			set => SetValue(TextChangedCommandProperty, value);
		}

		/// <summary>
		/// The placeholder text of the TextBox value
		/// </summary>
		public string Placeholder
		{
			get => (string)GetValue(PlaceholderProperty);
			set => SetValue(PlaceholderProperty, value);
		}
		#endregion
		#region UI
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		/// <summary>
		/// Initial bootstrapping for the <see cref="PlainTextBox"/> control. Sets the default style.
		/// </summary>
		public PlainTextBox()
		{
			this.DefaultStyleKey = typeof(PlainTextBox);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// The template must name its parts "DeleteButton" and "TextBox"; the as casts yield
			// null when a part is missing or has another type.
			_deleteButton = GetTemplateChild("DeleteButton") as Button;
			_textBox = GetTemplateChild("TextBox") as TextBox;


			// Without a text box there is no text to forward, so no handlers are attached.
			if(_textBox is null)
				return;

			_textBox.TextChanged += TextChanged;
			_deleteButton.Click += OnDeleteButton;
		}

		private void TextChanged(object sender, TextChangedEventArgs args)
		{
			// Execute is called on every change with the full current text and a null command is
			// skipped; the text is read from the stored box, not from sender.
			TextChangedCommand?.Execute(_textBox.Text);
		}

		private void OnDeleteButton(object sender, RoutedEventArgs args)
		{
			// Assigning the text raises TextChanged, so clearing also runs TextChangedCommand,
			// with an empty string.
			_textBox.Text = "";
		}
		#endregion
	}
}
