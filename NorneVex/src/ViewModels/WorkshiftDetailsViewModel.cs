using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Models;
using NorneVex.Wrappers;
using System.ComponentModel.DataAnnotations;
using CommunityToolkit.Mvvm.Input;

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
    public bool IsDayOff { get => _isDayOff; set => SetProperty(ref _isDayOff, value); }
    public bool NotOffDay { get => _notOffDay; set => SetProperty(ref _notOffDay, value); }

    public WorkshiftDetailsViewModel(IAttendanceService service)
    {
        _service = service;
        // The command's parameter is the date the change starts; without one it is the shift's own day.
        _submitCommand = new AsyncRelayCommand<object?>(SubmitAync);
        WorkShifts = new WorkshiftTypeCollection(service);
        // The shift the list opened, and the shift types to change it to.
        OnLoadedCommand = new AsyncRelayCommand(async () =>
        {
            Original = NavigationData as WorkshiftWrapper;
            await WorkShifts.RefreshCommand.ExecuteAsync(null);
        });
    }

    public WorkshiftWrapper Original { get => field; set { SetProperty(ref field, value); } }
    public WorkshiftTypeCollection WorkShifts { get => field; set { SetProperty(ref field, value); } }
    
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

    /// <summary>
    /// A day off needs no shift; any other change needs the shift picked.
    /// </summary>
    private async Task SubmitAync(object? data)
    {
        if (!IsDayOff) ValidateModel();
        if (IsDayOff || !HasErrors)
        {
            var newData = new ChangeWorkshiftModel()
            {
                EmployeeId = Original.Model.Employee.Id,
                Date = data as DateTime? ?? Original.Model.Date,
                WorkshiftId = WorkshiftTypeWrapper?.Id,
                IsSetDayOff = IsDayOff
            };
            await ProcessAndDoSafeAsync(() => _service.ChangeEmployeeWorkshift(newData));
            // Returns to the shift list only after the change request succeeds.
            if (IsSuccess) await NavigationService.GoBack();
        }
    }
}
