/*
 * Wraps one employee shift; its employee is set through SetProperty.
 */
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Wrappers;

public class WorkshiftWrapper(EmployeeShiftModel model) : WrapperBase<EmployeeShiftModel>(model)
{
    public EmployeeWrapper Employee { set => SetProperty(value); }    
}
