/*
 * Backs an employee picker whose selection is stored on an EmployeeDynamicRequestCollection
 * created with the injected service; SelectedEmployee reads and writes that item, and Validate
 * reports an error when a required field has none.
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

public class SelectEmployeeViewModel(FieldDynamicModel input, IDynamicRequestService service) : DynamicFieldBaseViewModel(input)
{
    private readonly IAsyncRelayCommand<string> searchCommand;

    /// <summary>
    /// Unlike the company and department pickers, this collection has a public setter, so the whole
    /// collection can be replaced.
    /// </summary>
    public EmployeeDynamicRequestCollection Employees { get; set; } = new(service);

    public EmployeeWrapper? SelectedEmployee { get => Employees.SelectedItem; set => OnSelectedEmployeeChanged(value); }
    public IAsyncRelayCommand<string> SearchCommand => this.searchCommand;

    public override IEnumerable<ValidationResult> Validate()
    {
        if (IsRequired is true && Employees.SelectedItem is null)
        {
            yield return new ValidationResult($"{Question} is required");
        }
    }

    private async Task OnSearch(string? text)
    {
        // Null text is turned into an empty string before SearchAsync.
        text ??= string.Empty;
        await Employees.SearchAsync(text);
    }

    private void OnSelectedEmployeeChanged(EmployeeWrapper? employee)
    {
        Employees.SelectedItem = employee;
        OnPropertyChanged(nameof(Employees));
    }
}
