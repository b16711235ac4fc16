/*
 * Backs a company picker whose choice lives in a searchable collection built from the injected
 * request service; SelectedCompany reads and writes that collection's SelectedItem, and Validate
 * checks it when the field is required.
 */
using System.ComponentModel.DataAnnotations;

using NorneVex.Areas.DynamicRequests.Collections;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;
using NorneVex.Areas.DynamicRequests.Models;
using NorneVex.Helpers;

namespace NorneVex.Areas.DynamicRequests.ViewModels.Fields;

public class SelectCompanyViewModel(FieldDynamicModel input, IDynamicRequestService service) : DynamicFieldBaseViewModel(input)
{
    private readonly IAsyncRelayCommand<string> searchCommand;

    public CompanyDynamicRequestCollection Companies { get; private set; } = new(service);

    /// <summary>
    /// The setter stores the value on the collection and then raises a change for Companies rather
    /// than for this property.
    /// </summary>
    public DepartmentWrapper? SelectedCompany { get => Companies.SelectedItem; set => OnSelectedCompanyChanged(value); }
    public IAsyncRelayCommand<string> SearchCommand => this.searchCommand;

    public override IEnumerable<ValidationResult> Validate()
    {
        if (IsRequired is true && Companies.SelectedItem is null)
        {
            yield return new ValidationResult($"{Question} is required");
        }
    }

    private async Task OnSearch(string? text)
    {
        // Null search text becomes an empty string, so SearchAsync never receives null.
        text ??= string.Empty;
        await Companies.SearchAsync(text);
    }

    private void OnSelectedCompanyChanged(DepartmentWrapper? company)
    {
        Companies.SelectedItem = company;
        OnPropertyChanged(nameof(Companies));
    }
}
