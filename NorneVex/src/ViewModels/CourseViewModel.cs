/*
 * Gathers a course request (title, justification, description, date range and country) and sends
 * it through the service once its data-annotation rules pass. Each field setter re-runs Validate,
 * so errors follow editing. The country list loads when the page loads and is replaced by a
 * filtered list on each search of two or more characters. SubmitAsync validates every property
 * before building the model, so nothing is sent while a required field is empty.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Models;
using NorneVex.Wrappers;
using CommunityToolkit.Mvvm.Input;


namespace NorneVex.ViewModels;

public class CourseViewModel : BaseViewModel
{
    private readonly IAsyncRelayCommand _submitCommand;
    public IAsyncRelayCommand SubmitCommand  => _submitCommand;

    private readonly IAsyncRelayCommand<string> _searchCountryCommand;
    public IAsyncRelayCommand<string> SearchCountryCommand => _searchCountryCommand;
    private readonly IEssService _service;
    private string _title;
    private string _justification;
    private string _description;
    private Nullable<DateTimeOffset> _from;
    private Nullable<DateTimeOffset> _to;

    public CourseViewModel(IEssService service)
    {
        _service = service;
        // The country list shares the view model's service, and SearchCountryAsync later replaces
        // it with new instances built the same way.
        Countries = new CountryCollection(service);

        _searchCountryCommand = new AsyncRelayCommand<string>(SearchCountryAsync);

        _submitCommand = new AsyncRelayCommand(SubmitAsync);
    }

    [Display(Name = nameof(AppResources.Title), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public string Title
    {
        get => _title;
        set { SetProperty(ref _title, value, Validate); }
    }

    [Display(Name = nameof(AppResources.Justification), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public string Justification
    {
        get => _justification;
        set { SetProperty(ref _justification, value, Validate); }
    }

    [Display(Name = nameof(AppResources.Description), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public string Description
    {
        get => _description;
        set { SetProperty(ref _description, value, Validate); }
    }

    [Display(Name = nameof(AppResources.From), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public Nullable<DateTimeOffset> From
    {
        get => _from;
        set { SetProperty(ref _from, value, Validate); }
    }

    [Display(Name = nameof(AppResources.To), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public Nullable<DateTimeOffset> To
    {
        get => _to;
        set { SetProperty(ref _to, value, Validate); }
    }

    public CountryCollection Countries
    {
        get => field;
        set { SetProperty(ref field, value); }
    }

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.Country), ResourceType = typeof(AppResources))]
    public CountryWrapper CountryWrapper
    {
        get => field;
        set { SetProperty(ref field, value, Validate); }
    }

    public override void Validate()
    {
        // Announces CountryWrapper as changed before the base validation runs, so anything bound
        // to the country picker re-reads it on each validation, not only when the country itself
        // changes.
        OnPropertyChanged(nameof(CountryWrapper));

        base.Validate();
    }

    /// <summary>
    /// The page's first load fills the country list with no search text set.
    /// </summary>
    public override Task OnLoadedAsync() => Countries.RefreshCommand.ExecuteAsync(null);

    private async Task SearchCountryAsync(string text)
    {
        // A null, empty or one-character text is ignored and the current list stays in place, so
        // "a" does nothing and "ab" starts a search.
        if (string.IsNullOrEmpty(text) || text.Length < 2) { return; }

        // A fresh collection carrying the search text replaces the old one rather than filtering
        // it in place.
        Countries = new CountryCollection(_service) { SearchString = text };
        await Countries.RefreshCommand.ExecuteAsync(null);
        // Countries is announced again after the awaited refresh, besides the notice its setter
        // raised when the empty collection was assigned.
        OnPropertyChanged(nameof(Countries));
    }

    private async Task SubmitAsync()
    {
        // Required on From and To is what makes the null-forgiving Value reads below hold.
        ValidateAllProperties();
        if (!HasErrors)
        {
            var course = new CourseModel()
            {
                Title = Title,
                Justification = Justification,
                Description = Description,
                From = From!.Value.DateTime,
                To = To!.Value.DateTime,
                CountryId = CountryWrapper.Id
            };

            // The request goes through SendAsync only when validation passed; with errors the
            // method ends without sending anything.
            await SendAsync(() => _service.RequestCourse(course));
        }
    }
}
