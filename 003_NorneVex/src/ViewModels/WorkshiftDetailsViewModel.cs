using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.DTOs.Changes;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Models;
using NorneVex.Wrappers;
using System.ComponentModel.DataAnnotations;
using NorneVex.Helpers.Commands;

namespace NorneVex.ViewModels;

/// <summary>
/// Changes an employee's work shift starting from a date supplied as the submit command parameter.
/// </summary>
public class WorkshiftDetailsViewModel : BaseViewModel
{
    private readonly IAttendanceService _service;
    private readonly IAsyncRelayCommand _submitCommand;
    public IAsyncRelayCommand SubmitCommand => _submitCommand;
    private bool _isDayOff;    
    private bool _notOffDay;
    public bool IsDayOff { set => SetProperty(ref _isDayOff, value); }
    public bool NotOffDay { set => SetProperty(ref _notOffDay, value); }

    public WorkshiftDetailsViewModel(IAttendanceService service)
    {
        _service = service;
        // The command takes its parameter as object, which must be a DateTime when executed; any
        // other value makes the cast in SubmitAync throw.
        _submitCommand = new AsyncRelayCommand<object?>(SubmitAync);
    }

    public WorkshiftWrapper Original { get => field; set { SetProperty(ref field, value); } }
    public WorkshiftTypeCollection WorkShifts { set { SetProperty(value); } }
    
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.WorkShift), ResourceType = typeof(AppResources))]
    public WorkshiftTypeWrapper WorkshiftTypeWrapper { get => field; set { SetProperty(ref field, value, Validate); } }

    public override void Validate()
    {
        // Announced before base validation so the shift picker shows the current selection with
        // its error state.
        OnPropertyChanged(nameof(WorkshiftTypeWrapper));
        base.Validate();
    }

    private async Task SubmitAync(object? data)
    {
        if (!HasErrors)
        {
            var newData = new ChangeWorkshiftModel()
            {
                EmpCode = Original.EmpId,
                FromDate = (DateTime)data!,
                WorkShiftTypeId = WorkshiftTypeWrapper.Id
            };
            await _service.ChangeWorkshiftAsync(newData);
            // Returns to the shift list only after the change request completes.
            await NavigationService.NavigateAsync(nameof(Models.Enums.AppViews.EmployeeWorkshiftsView));
        }
    }
}
