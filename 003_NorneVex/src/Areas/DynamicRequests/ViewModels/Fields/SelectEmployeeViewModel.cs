using System.ComponentModel.DataAnnotations;

using NorneVex.Areas.DynamicRequests.Collections;
using NorneVex.Areas.DynamicRequests.Helpers;
using NorneVex.Areas.DynamicRequests.Models;
using NorneVex.Exceptions;
using NorneVex.Helpers;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.Areas.DynamicRequests.ViewModels.Fields;

public class SelectEmployeeViewModel(Input input) : DynamicFieldBaseViewModel(input)
{
    private readonly IAsyncRelayCommand<string> searchCommand;

    public EmployeeDynamicRequestCollection Employees { get; set; }

    public EmployeeWrapper SelectedEmployee { set => OnSelectedEmployeeChanged(value); }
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
        // A null search text becomes an empty string before SearchAsync.
        text ??= string.Empty;
        await Employees.SearchAsync(text).Try();
    }

    /// <summary>
    /// Stores the choice on the Employees collection, which is what Validate reads. Raising
    /// Employees lets bindings reread it. Passing null clears the selection.
    /// </summary>
    private void OnSelectedEmployeeChanged(EmployeeWrapper? employee)
    {
        Employees.SelectedItem = employee;
        OnPropertyChanged(nameof(Employees));
    }
}
