using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Services;

namespace NorneVex.Models.Collections;

/// <summary>
/// Collection of DependantModel items, all in one page; all behaviour comes from BaseCollection.
/// </summary>
public class DependantCollection : BaseCollection<DependantModel, DependantModel>
{
    private Lornetia.MobileApp.Core.Interrfaces.IEssService _service;

    public DependantCollection()
    {
    }
}
