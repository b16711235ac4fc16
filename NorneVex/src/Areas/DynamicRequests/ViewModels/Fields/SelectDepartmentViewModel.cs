/*
 * Backs a department picker: a DepartmentDynamicRequestCollection built from the injected service
 * holds both search results and the current selection, which SelectedDepartment proxies and
 * Validate checks when the field is required.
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

public class SelectDepartmentViewModel(FieldDynamicModel input, IDynamicRequestService service) : DynamicFieldBaseViewModel(input)
{
    private readonly IAsyncRelayCommand<string> searchCommand;

    public DepartmentDynamicRequestCollection Departments { get; private set; } = new(service);

    public IAsyncRelayCommand<string> SearchCommand => this.searchCommand;

    /// <summary>
    /// The setter goes through OnSelectedChangedChanged, which writes SelectedItem and then signals
    /// Departments as changed.
    /// </summary>
    public DepartmentWrapper? SelectedDepartment { get => Departments.SelectedItem; set => OnSelectedChangedChanged(value); }

    public override IEnumerable<ValidationResult> Validate()
    {
        // Any IsRequired value other than true skips the check; otherwise a null selection yields
        // one error.
        if (IsRequired is true && Departments.SelectedItem is null)
        {
            yield return new ValidationResult($"{Question} is required");
        }
    }

    private async Task OnSearch(string? text)
    {
        // A null search is sent as an empty string.
        text ??= string.Empty;
        await Departments.SearchAsync(text);
    }

    private void OnSelectedChangedChanged(DepartmentWrapper? department)
    {
        Departments.SelectedItem = department;
        OnPropertyChanged(nameof(Departments));
    }
}
