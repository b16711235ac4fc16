/*
 * A modal control that carries a submit command, a busy flag and a note, stored in dependency
 * properties. They are set either directly or, in the second constructor, read once by reflection
 * from a source object. The close button asks the navigation service to close the modal.
 */
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Lornetia.MobileApp.Shared.Resx;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace NorneVex.Views;

public sealed partial class WorkflowTriggerModal : UserControl
{
    public WorkflowTriggerModal()
    {
        this.InitializeComponent();
    }

    public static readonly DependencyProperty SubmitCommandProperty = DependencyProperty.Register(nameof(SubmitCommand), typeof(ICommand), typeof(WorkflowTriggerModal), new PropertyMetadata(default(ICommand)));
    public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(nameof(IsBusy), typeof(bool), typeof(WorkflowTriggerModal), new PropertyMetadata(default(bool)));
    public static readonly DependencyProperty NoteProperty = DependencyProperty.Register(nameof(Note), typeof(string), typeof(WorkflowTriggerModal), new PropertyMetadata(default(string)));

    /// <summary>
    /// There are only setters; each value lives in the dependency property registered above.
    /// </summary>
    public ICommand SubmitCommand
    {
        set => SetValue(SubmitCommandProperty, value);
    }

    public bool IsBusy
    {
        set => SetValue(IsBusyProperty, value);
    }

    [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
    public string Note
    {
        set => SetValue(NoteProperty, value);
    }

    /// <summary>
    /// Values are copied once here, so later changes on the source object are not followed. Each
    /// path is a single property name looked up on the source's runtime type.
    /// </summary>
    public WorkflowTriggerModal(ICommand submitCommand, object binidngSource, string isBusyPropertyPath, string notePropertyPath)
        : this()
    {
        SubmitCommand = submitCommand;
        // The named property must exist and hold a bool, since the result is cast directly.
        IsBusy = (bool)binidngSource.GetType().GetProperty(isBusyPropertyPath)!.GetValue(binidngSource)!;
        Note = (string)binidngSource.GetType().GetProperty(notePropertyPath)!.GetValue(binidngSource)!;
    }

    /// <summary>
    /// The cancel button closes the modal without acting.
    /// </summary>
    private void OnCloseClicked(object sender, RoutedEventArgs e) => App.GetService<INavigationService>().CloseModal();
}
