using System.Diagnostics.CodeAnalysis;
using NorneVex.Extensions;
using Lornetia.MobileApp.Services;
using Lornetia.MobileApp.Shared.Models.ClientRequestParameters;
using NorneVex.Wrappers;

namespace NorneVex.Models;

/// <summary>
/// Reuses the employee list unchanged, including its paging, search and message subscriptions.
/// </summary>
public class EmployeesForLeaveReplacementCollection : EmployeesCollection
{
    public EmployeesForLeaveReplacementCollection()
    {
    }
}
