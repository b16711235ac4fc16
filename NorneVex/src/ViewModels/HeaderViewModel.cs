/*
 * Sets the header's layout direction from the app language: the constructor subscribes to the
 * language service, and each change picks a direction and applies it through the dispatcher.
 */
using System.Runtime.CompilerServices;
using NorneVex.Controls;
using NorneVex.Interfaces;
using Lornetia.MobileApp.Shared;

namespace NorneVex.ViewModels;
public class HeaderViewModel : BaseViewModel
{
    private ElementFlowDirection _flowDirection;
    public ElementFlowDirection FlowDirection { get => _flowDirection; [MethodImpl(MethodImplOptions.NoInlining)] set => SetProperty(ref _flowDirection, value); }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public HeaderViewModel() : base() => App.GetService<ILanguageService>().LanguageChanged += OnLanguageChanged;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnLanguageChanged(object? sender, AppLanguage e)
    {
        // Only English gives left-to-right; every other language is right-to-left.
        _flowDirection = e == AppLanguage.English ? ElementFlowDirection.LeftToRight : ElementFlowDirection.RightToLeft;
        Dispatch(() =>
        {
            FlowDirection = _flowDirection;
        });
    }
}
