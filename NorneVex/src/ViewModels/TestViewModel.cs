/*
 * Holds a test page's selected date, a list of strings, an email and a picked file. Only the email
 * and the file carry validation rules, which the base view model checks when validation runs.
 */
using System;
using System.Buffers.Text;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Lornetia.MobileApp.Core.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Views;
using Lornetia.MobileApp.Shared.Resx;

using Windows.Storage;


namespace NorneVex.ViewModels;

public class TestViewModel : BaseViewModel
{
    private DateTimeOffset? _selectedDate;

    public DateTimeOffset? SelectedDate { get => _selectedDate; set => SetValue(ref _selectedDate, value); }

       private readonly ICommand _navigateCommand;
    private System.Collections.ObjectModel.ObservableCollection<string> items;
    private string email;
    private StorageFile file;

    public ICommand SubmitCommand { get ;}
    public ObservableCollection<string> Items { get => items; set => SetValue(ref items, value); }
    /// <summary>
    /// An empty or missing email fails Required with the shared required message; a malformed one
    /// fails EmailAddress, whose message comes from the Email resource.
    /// </summary>
    [Display(Name = nameof(AppResources.Email), ResourceType = typeof(AppResources))]
    [Required(AllowEmptyStrings = false, ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [EmailAddress(ErrorMessageResourceName = nameof(AppResources.Email), ErrorMessageResourceType = typeof(AppResources))]
    public string? Email { get => email; set => SetValue(ref email, value); }
    /// <summary>
    /// File is nullable so that Required fails until a file is set.
    /// </summary>
    [Display(Name = nameof(AppResources.SelectFile), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
    public StorageFile? File { get => file; set => SetValue(ref file, value); }
    public TestViewModel() {


    }
}
