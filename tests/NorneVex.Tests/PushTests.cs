/*
 * Checks that a push message received after the activation handler registers is traced as a
 * vibration and as the custom sound chosen in the saved user settings. Output is captured by a
 * trace listener writing to a StringWriter. The message is delivered by writing a JSON file into
 * the messaging folder.
 */
using System.Diagnostics;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using NorneVex.Activations;
using NorneVex.Models;
using Plugin.Firebase.CloudMessaging;
using Xunit;

namespace NorneVex.Tests;

public class PushTests
{
    [Fact]
    public async Task A_received_message_vibrates_and_plays_the_sound_the_settings_choose()
    {
        var trace = new StringWriter();
        var listener = new TextWriterTraceListener(trace);
        Trace.Listeners.Add(listener);
        var settings = new SignInTests.UserSettingsStore();
        // The Custom type with a named sound is what the last expected trace line depends on.
        await settings.Save(new UserSettings { NotificationType = NotificationTypeEnum.Custom, NotificationCustomSound = "chime" });
        var services = new ServiceCollection()
            .AddSingleton(new Microsoft.UI.Xaml.Window())
            .AddSingleton(DispatchProxy.Create<INavigationService, SplashTests.NavigationRecorder>())
            .BuildServiceProvider();
        // as the app does: the Push:Folder setting, then the activation handler registers for push
        CrossFirebaseCloudMessaging.Current.Folder = Directory.CreateTempSubdirectory().FullName;
        _ = new ActivationHandler(services, null, settings, null, NullLogger<ActivationHandler>.Instance);

        await File.WriteAllTextAsync(Path.Combine(CrossFirebaseCloudMessaging.Current.Folder, "m1.json"), """{"Data": {"title": "Leave approved"}}""");
        // Polls up to 50 times at 100 ms (about 5 seconds) until the sound line appears, since it
        // is the last of the expected lines.
        for (var i = 0; i < 50 && !trace.ToString().Contains("(sound"); i++) await Task.Delay(100);
        Trace.Listeners.Remove(listener);

        // The filter keeps only lines equal to an expected one, and Assert.Equal compares in
        // order, so each line must appear exactly once and in this sequence.
        string[] expected = ["FCM Notification Received with Data: title=Leave approved", "(vibrate 100 ms)", "FCM Sound Type: Custom", "(sound chime)"];
        // other tests running meanwhile may trace too
        Assert.Equal(expected, trace.ToString().Split(Environment.NewLine).Where(expected.Contains));
    }
}
