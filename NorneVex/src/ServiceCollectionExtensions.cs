/*
 * Registers each view and view model pair with the dependency injection container, either as
 * singletons or as transients. Each view is built by reflection with the route string as its only
 * constructor argument, and the view model gets its own registration.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using NorneVex.ViewModels;
using NorneVex.Views;

namespace NorneVex;

public static class ServiceCollectionExtensions
{
	public static void AddSingletonView<TView, TViewModel>(
		this IServiceCollection services,
		string route
	)
		where TView : FrameworkElement
		where TViewModel : BaseViewModel
	{
		services
			.AddSingleton<TViewModel>()
			.AddSingleton<TView>(_ => (TView)Activator.CreateInstance(typeof(TView), new object[] { route })!);
	}

	public static void AddTransientView<TView, TViewModel>(
		this IServiceCollection services,
		string route
	)
		where TView : FrameworkElement
		where TViewModel : BaseViewModel
	{
		try
		{
			services.AddTransient<TViewModel>();
		}
		catch (Exception ex)
		{
		}

		services.AddTransient<TView>(_ => (TView)Activator.CreateInstance(typeof(TView), new object[] { route }, null)!);
	}
}
