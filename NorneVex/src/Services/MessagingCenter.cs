using CommunityToolkit.Mvvm.Messaging;

namespace NorneVex.Services;

/// <summary>
/// The app's message hub: a published message reaches whoever registered for its type.
/// </summary>
public static class MessagingCenter
{
    public static IMessenger Default => WeakReferenceMessenger.Default;

    public static TMessage Publish<TMessage>(this IMessenger messenger, TMessage message) where TMessage : class => messenger.Send(message);
}
