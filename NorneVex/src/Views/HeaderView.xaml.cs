/*
 * Header control that exposes a font family as a dependency property and refreshes its compiled
 * bindings whenever the application's language service reports a language change.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using NorneVex;
using NorneVex.ViewModels;
using NorneVex.Interfaces;
using NorneVex.Models;
namespace NorneVex.Views
{
	public sealed partial class HeaderView : global::Microsoft.UI.Xaml.Controls.UserControl
	{
		/// <summary>
		/// Registered with a null default so the font can be set or bound from XAML; code exposes
		/// only a setter.
		/// </summary>
		public static readonly global::Microsoft.UI.Xaml.DependencyProperty TextFontProperty = global::Microsoft.UI.Xaml.DependencyProperty.Register(
		nameof(TextFont),
		typeof(global::Microsoft.UI.Xaml.Media.FontFamily),
		typeof(global::NorneVex.Views.HeaderView),
		new global::Microsoft.UI.Xaml.FrameworkPropertyMetadata(default(global::Microsoft.UI.Xaml.Media.FontFamily)));
		public global::NorneVex.ViewModels.HeaderViewModel ViewModel
		{
			get;
		}
		public global::Microsoft.UI.Xaml.Media.FontFamily TextFont
		{
			set => SetValue(TextFontProperty, value);
		}
		public HeaderView() : base()
		{
			App.GetService<ILanguageService>().LanguageChanged += OnLangChanged;
			InitializeComponent();
		}
		private void OnLangChanged(object sender, AppLanguage e)
		{
			// Re-evaluates every x:Bind binding, including one-time ones, so text resolved for the
			// previous language is replaced.
			Bindings.Update();
		}
	}
}
