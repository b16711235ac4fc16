/*
 * A demo page that opens TypographyPage through the page's Frame. Each button handler passes a
 * different navigation transition, so the animations can be compared.
 */
using System.Collections.Immutable;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Uno;
using Uno.Disposables;
using Uno.Extensions;
using Uno.Extensions.Configuration;
using Uno.Extensions.Navigation;
using Uno.Material;
using NorneVex.Views;

namespace NorneVex.Views.Demos
{
	public sealed partial class PageAnimationTest : Page
	{
		public PageAnimationTest()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Suppresses the transition, so TypographyPage appears with no animation.
		/// </summary>
		private void FromBottomSlide(object sender, RoutedEventArgs e)
		{
			// The null argument means TypographyPage gets no navigation parameter.
			Frame.Navigate(typeof(TypographyPage), null, 
				new Microsoft.UI.Xaml.Media.Animation.SuppressNavigationTransitionInfo());
		}

		/// <summary>
		/// Uses the entrance transition.
		/// </summary>
		private void FromTopSlide(object sender, RoutedEventArgs e)
		{
			Frame.Navigate(typeof(TypographyPage), null, 
				new Microsoft.UI.Xaml.Media.Animation.EntranceNavigationTransitionInfo());
		}

		/// <summary>
		/// Uses the drill-in transition.
		/// </summary>
		private void FadeOut(object sender, RoutedEventArgs e)
		{
			Frame.Navigate(typeof(TypographyPage), null, 
				new Microsoft.UI.Xaml.Media.Animation.DrillInNavigationTransitionInfo());
		}

		/// <summary>
		/// Uses the same drill-in transition as FadeOut.
		/// </summary>
		private void FadeIn(object sender, RoutedEventArgs e)
		{
			Frame.Navigate(typeof(TypographyPage), null, 
				new Microsoft.UI.Xaml.Media.Animation.DrillInNavigationTransitionInfo());
		}
	}
}
