using System.ComponentModel.DataAnnotations;

using NorneVex.Areas.DynamicRequests.Collections;
using NorneVex.Areas.DynamicRequests.Helpers;
using NorneVex.Areas.DynamicRequests.Models;
using NorneVex.Exceptions;
using NorneVex.Helpers;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.Areas.DynamicRequests.ViewModels.Fields;

public class SelectDepartmentViewModel(Input input) : DynamicFieldBaseViewModel(input)
{
    private readonly IAsyncRelayCommand<string> searchCommand;

    public DepartmentDynamicRequestCollection Departments { get; private set; } = DepartmentDynamicRequestCollection.GetDepartments();

    public IAsyncRelayCommand<string> SearchCommand => this.searchCommand;

    public DepartmentWrapper SelectedDepartment { set => OnSelectedChangedChanged(value); }

    public override IEnumerable<ValidationResult> Validate()
    {
        if (IsRequired is true && Departments.SelectedItem is null)
        {
            yield return new ValidationResult($"{Question} is required");
        }
    }

    private async Task OnSearch(string? text)
    {
        // A null search text becomes an empty string before SearchAsync.
        text ??= string.Empty;
        await Departments.SearchAsync(text).Try();
    }

    /// <summary>
    /// Stores the choice on the Departments collection, which is what Validate reads. Raising
    /// Departments lets bindings pick up the change. A null department clears the selection, and a
    /// required field then fails.
    /// </summary>
    private void OnSelectedChangedChanged(DepartmentWrapper? department)
    {
        Departments.SelectedItem = department;
        OnPropertyChanged(nameof(Departments));
    }
}
