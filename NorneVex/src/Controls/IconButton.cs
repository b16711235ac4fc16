/*
 * IconButton is a Button subclass that declares several dependency properties, though the
 * FontAwsomeIconName path is the only one that changes what is drawn. Setting that name stores the
 * value, and the registered change callback passes it to LoadFontAwsomeIconAsync. That method
 * looks the name up in FontAwsomeManager, converts the entry's path markup to a Geometry, and
 * assigns it to the template's IconPath shape. A pointer press also runs the command exposed by a
 * DataContext that implements ICommandViewModel.
 */
using System;
using System.Runtime.InteropServices;
using Foundation;
using Lornetia.MobileApp.Shared.Interfaces;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Shapes;
using UIKit;
using Microsoft.UI.Xaml.Media.Imaging;

namespace NorneVex.Controls;

[Register]
public sealed partial class IconButton : Button
	{
    /// <summary>
    /// Holds the template part named IconPath, looked up in OnApplyTemplate, and stays null until
    /// then.
    /// </summary>
    private Microsoft.UI.Xaml.Shapes.Path _fontAwsomeIconPath;
    
    public static readonly DependencyProperty IconProperty = DependencyProperty.Register(
        nameof(Icon), typeof(ImageSource), typeof(IconButton), new PropertyMetadata(default));
    public ImageSource Icon
    {          
        set
        {
        }
    }

    public static readonly DependencyProperty TextColorProperty = DependencyProperty.Register(
        nameof(TextColor), typeof(Brush), typeof(IconButton), new PropertyMetadata(default));
    public Brush TextColor
    {
        set
        {
        }
    }


    public static readonly DependencyProperty BadgeTextProperty =
        DependencyProperty.Register(
            nameof(BadgeText),
            typeof(string),
            typeof(IconButton),
            new PropertyMetadata(string.Empty, OnBadgeTextPropertyChanged)
        );

    public string BadgeText
    {
        set
        {
        }
    }

    public static readonly DependencyProperty ShowBadgeProperty =
        DependencyProperty.Register(
            nameof(ShowBadge),
            typeof(bool),
            typeof(IconButton),
            new PropertyMetadata(false));

    /// <summary>
    /// The setter is private, so only this class can raise the badge flag, and the value starts as
    /// false.
    /// </summary>
    public bool ShowBadge
    {
        get => Convert.ToBoolean(GetValue(ShowBadgeProperty));
        private set => SetValue(ShowBadgeProperty, value);
    }

    public static readonly DependencyProperty UseFontAwsomeProperty =
        DependencyProperty.Register(nameof(UseFontAwsome), typeof(bool), typeof(IconButton),
            new PropertyMetadata(default));

    public bool UseFontAwsome
    {
        set
        {
        }
    }

    /// <summary>
    /// Because of the change callback, every distinct new name goes straight to the icon loader.
    /// </summary>
    public static readonly DependencyProperty FontAwsomeIconNameProperty =
        DependencyProperty.Register(nameof(FontAwsomeIconName), typeof(string), typeof(IconButton),
            new PropertyMetadata(default(string), OnFontAwsomeIconChanged));

    public string FontAwsomeIconName
    {
        set
        {
            // SetValue raises the callback only when the value actually changes, so assigning the
            // same name again does not reload the geometry.
            SetValue(FontAwsomeIconNameProperty, value);
        }
    }

    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(nameof(Title), typeof(string), typeof(IconButton), new PropertyMetadata(default(string)));

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public static readonly DependencyProperty IconVisibilityProperty =
        DependencyProperty.Register(nameof(IconVisibility), typeof(Visibility), typeof(IconButton), new PropertyMetadata(Visibility.Visible));

    public Visibility IconVisibility
    {
        get => (Visibility)GetValue(IconVisibilityProperty);
        set => SetValue(IconVisibilityProperty, value);
    }

    /// <summary>
    /// Shows the named icon's path once the template has its IconPath; an unknown name shows none.
    /// </summary>
    private Task LoadFontAwsomeIconAsync(string name)
    {
        // OnApplyTemplate does not replay the current name. A name set before the template is
        // applied therefore leaves Data unset until the name changes again.
        if (_fontAwsomeIconPath is not null)
            _fontAwsomeIconPath.Data = NorneVex.Managers.FontAwsomeManager.Instance.Find(name)?.Path is { } path
                ? (Geometry)Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(Geometry), path)
                : null;
        // All work happens synchronously, so the returned task is already complete.
        return Task.CompletedTask;
    }

    public IconButton()
    {   
    }

    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        
        // The `as` cast gives null when the template has no part named IconPath or that part is
        // not a Path, which turns icon loading into a no-op.
        _fontAwsomeIconPath = GetTemplateChild("IconPath") as Microsoft.UI.Xaml.Shapes.Path;
    }

    protected override void OnPointerPressed(PointerRoutedEventArgs e)
    {
        base.OnPointerPressed(e);
        
        // The command runs in addition to the base Button handling above. It only fires when the
        // DataContext is an ICommandViewModel with a non-null command that accepts its parameter.
        var vm = this.DataContext;

        if (vm is ICommandViewModel cvm)
        {
            if(cvm.Command != null && cvm.Command.CanExecute(cvm.CommandParameter))
               
                cvm.Command.Execute(cvm.CommandParameter);
        }
    }

    private static void OnBadgeTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    }

    private static void OnFontAwsomeIconChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
    {
        // The callback is registered only on IconButton, so this cast always matches the owner
        // type.
        var item = (IconButton)dependencyObject;
        // The task is discarded, which is harmless because it completes before returning.
        _ = item.LoadFontAwsomeIconAsync((string)args.NewValue);
    }
}
