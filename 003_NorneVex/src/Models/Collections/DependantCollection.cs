using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.AdminPanel;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Services;
using NorneVex.Services.IServices;

namespace NorneVex.Models.Collections;

/// <summary>
/// Collection of DependantModel items; all behaviour comes from BaseCollection.
/// </summary>
public class DependantCollection : BaseCollection<DependantModel>
{
    private Lornetia.MobileApp.Core.Interrfaces.IEssService _service;

    public DependantCollection()
    {
    }
}
