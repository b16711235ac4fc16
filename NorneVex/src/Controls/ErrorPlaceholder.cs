/*
 * Declares an error display control with four setter-only dependency properties: whether a retry
 * option is shown, the retry command, the error message and the retry button text. ShowRetery
 * defaults to false. The other three default to null.
 */
using System.Windows.Input;

namespace NorneVex.Controls;

public sealed class ErrorPlaceholder : Control
{
	public bool ShowRetery
	{
		set => SetValue(ShowReteryProperty, value);
	}

	/// <summary>
	/// The registered name keeps the spelling ShowRetery, so bindings and styles must use that
	/// exact name.
	/// </summary>
	public static readonly DependencyProperty ShowReteryProperty =
		DependencyProperty.Register(nameof(ShowRetery), typeof(bool), typeof(ErrorPlaceholder), new PropertyMetadata(false));

	public ICommand RetryCommand
	{
		set => SetValue(RetryCommandProperty, value);
	}

	public static readonly DependencyProperty RetryCommandProperty =
		DependencyProperty.Register(nameof(RetryCommand), typeof(ICommand), typeof(ErrorPlaceholder), new PropertyMetadata(default(ICommand)));
	
	
	public string ErrorMessage
	{
		set => SetValue(ErrorMessageProperty, value);
	}

	public static readonly DependencyProperty ErrorMessageProperty =
		DependencyProperty.Register(nameof(ErrorMessage), typeof(string), typeof(ErrorPlaceholder), new PropertyMetadata(default(string)));

	public string RetryButtonText
	{
		set => SetValue(RetryButtonTextProperty, value);
	}

	public static readonly DependencyProperty RetryButtonTextProperty =
		DependencyProperty.Register(nameof(RetryButtonText), typeof(string), typeof(ErrorPlaceholder), new PropertyMetadata(default(string)));
}
