using System.Text.Json;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Controls;
using NorneVex.Extensions;
using NorneVex.Helpers;
using NorneVex.Models;
using NorneVex.Validation;
using NorneVex.ViewModels.Surveys;
using NorneVex.ViewModels.WorkingHours;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace NorneVex;

[TextLocalize]
public sealed partial class AddEmpFacePage : BasePage
{
    /// <summary>
    /// Throws instead of returning null when ViewModel isn't an UploadEmployeeFaceViewModel. The
    /// same view model type is also mapped for AddMyFacePage and AddMyFacePageV2.
    /// </summary>
    public UploadEmployeeFaceViewModel ViewModelInstance => ViewModel as UploadEmployeeFaceViewModel ?? throw new InvalidOperationException("Unable to resolve view model for type) 'UploadEmployeeFaceViewModel'.");

    public AddEmpFacePage()
    {
        this.InitializeComponent();
    }
}
