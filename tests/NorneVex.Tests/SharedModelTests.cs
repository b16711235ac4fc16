/*
 * Checks shared models on their own, with no server: data-annotation validation through Validator,
 * Newtonsoft JSON round trips, LocaleString serialisation and TokenModel expiry. Validate gathers
 * every validation result into a list that the tests assert on.
 */
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Newtonsoft.Json;
using Xunit;

namespace NorneVex.Tests;

public class SharedModelTests
{
    /// <summary>
    /// English mode for the LocaleString checks in this class.
    /// </summary>
    static SharedModelTests() => LocaleString.IsEnglishFunc = () => true;

    static List<ValidationResult> Validate(object model)
    {
        var results = new List<ValidationResult>();
        // The last argument makes every attribute on every property run, not only Required; the
        // bool result is ignored and the list is the outcome.
        Validator.TryValidateObject(model, new ValidationContext(model), results, true);
        return results;
    }

    [Fact]
    public void Required_fields_report_the_resource_message()
    {
        var errors = Validate(new LoginModel());
        // An empty login model gives two errors, each with the "Field is required" text.
        Assert.Equal(2, errors.Count);
        Assert.All(errors, e => Assert.Equal("Field is required", e.ErrorMessage));
        // With an email and a password set, nothing is reported.
        Assert.Empty(Validate(new LoginModel("a@b.com", "secret")));
    }

    [Fact]
    public void Malformed_email_and_mismatched_passwords_are_refused()
    {
        var forget = Validate(new ForgetPasswordModel { Email = "not-an-email" });
        Assert.Contains(forget, e => e.ErrorMessage == "Email is not valid");
        var change = new ChangePasswordModel { CurrentPassword = "old", NewPassword = "abc1", ConfirmNewPassword = "abc2" };
        // The mismatch is reported on ConfirmNewPassword, so a form can mark that field.
        Assert.Contains(Validate(change), e => e.MemberNames.Contains(nameof(ChangePasswordModel.ConfirmNewPassword)));
    }

    [Fact]
    public void Request_models_keep_their_values_through_json()
    {
        var leave = new LeaveRequestModel { LeaveTypeId = "annual", StartDate = new DateTime(2026, 12, 20), EndDate = new DateTime(2026, 12, 24), Note = "trip" };
        var back = JsonConvert.DeserializeObject<LeaveRequestModel>(JsonConvert.SerializeObject(leave));
        Assert.Equal("annual", back.LeaveTypeId);
        Assert.Equal(new DateTime(2026, 12, 24), back.EndDate);
        Assert.Equal("trip", back.Note);

        var course = new CourseModel { Title = "Safety", CountryId = "SA" };
        var course2 = JsonConvert.DeserializeObject<CourseModel>(JsonConvert.SerializeObject(course));
        Assert.Equal("Safety", course2.Title);
        Assert.Equal("SA", course2.CountryId);

        // Raw JSON of empty objects shows the Triggers and Comments lists are filled from JSON,
        // with one and two entries.
        var request = JsonConvert.DeserializeObject<RequestModel>("{\"Triggers\":[{}],\"Comments\":[{},{}]}");
        Assert.Single(request.Triggers);
        Assert.Equal(2, request.Comments.Count);
        Assert.Single(JsonConvert.DeserializeObject<DecisionModel>("{\"Triggers\":[{}]}").Triggers);
        Assert.True(JsonConvert.DeserializeObject<NotificationModel>("{\"CanDismiss\":true}").CanDismiss);
    }

    [Fact]
    public void Locale_string_serialises_both_languages_once_the_language_is_set()
    {
        // Arabic text first, English second, as the assertions below read them.
        var name = new LocaleString("اسم", "Name");
        var json = JsonConvert.SerializeObject(new EmployeeModel { Name = name });
        var back = JsonConvert.DeserializeObject<EmployeeModel>(json);
        Assert.Equal("Name", back.Name.English);
        Assert.Equal("اسم", back.Name.Arabic);
    }

    [Fact]
    public void Token_reads_as_expired_a_minute_early()
    {
        // A default token counts as expired, 30 seconds left still counts as expired and five
        // minutes left does not, so the cutoff lies between these.
        Assert.True(new TokenModel().IsExpired);
        Assert.True(new TokenModel("t", "u", DateTime.UtcNow.AddSeconds(30)).IsExpired);
        Assert.False(new TokenModel("t", "u", DateTime.UtcNow.AddMinutes(5)).IsExpired);
    }
}
