using System;
using System.ComponentModel.DataAnnotations;
using System.Net.Http.Headers;
using NorneVex.Contracts.Services;
using NorneVex.Contracts.ViewModels;
using NorneVex.Controls;
using NorneVex.Helpers;
using NorneVex.Helpers.Commands;
using NorneVex.Models;
using NorneVex.Models.Payloads;
using NorneVex.Models.Payloads.DynamicRequests;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using Plugin.Firebase.Core;

namespace NorneVex.ViewModels;

public partial class WorkshiftsViewModel : ListBaseViewModel
{
    private DateTime _selectedMonth;

    private bool _employeeSelected;

    /// <summary>
    /// The setter assigns the field only and raises no change notification, so bound views do not
    /// refresh on their own.
    /// </summary>
    public bool EmployeeSelected { get => _employeeSelected; set => _employeeSelected = value; }

    /// <summary>
    /// The label comes from the Employee entry in AppResources, so it follows the resource culture.
    /// </summary>
    [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]

    public EmployeeWrapper AssignedEmployeeWrapper { get; set;  }

    public EmployeesCollection Employees { get; set;  }

    public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

    public IAsyncRelayCommand GoToDetailsCommand { get; }

    /// <summary>
    /// The setter raises no change notification, so a month chosen in code does not reach the view
    /// by itself.
    /// </summary>
    public DateTime SelectedMonth { get => _selectedMonth; set => _selectedMonth = value; }

    public EmployeeWorkshiftCollection Items { get; set; }

    public WorkshiftsViewModel()
    {
        // The employee-search command passes its string argument to SearchEmployeeAsync.
        SearchEmployeeCommand = new AsyncRelayCommand<string>(SearchEmployeeAsync);
        // GoToDetailsCommand takes no parameter.
        GoToDetailsCommand = new AsyncRelayCommand(GoToDetailsAsync);
    }

    [Display(Name = nameof(AppResources.WorkShift), ResourceType = typeof(AppResources))]
    public WorkshiftWrapper SelectedWorkshift { get; set; }
}
