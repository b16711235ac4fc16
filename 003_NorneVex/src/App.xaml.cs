using Lornetia.MobileApp.Core;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Claims;
using Lornetia.MobileApp.Shared.Server.Helpers;
using NorneVex.Activations;
using NorneVex.Controls;
using NorneVex.Helpers;
using NorneVex.Helpers.Commands.Internals;
using NorneVex.Interfaces;
using NorneVex.Logging;
using NorneVex.Services;
using NorneVex.Services.Handlers;
using NorneVex.Services.IServices;
using System.Security.Claims;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;
using Uno.Extensions;
using Uno.Extensions.Configuration;
using Uno.Extensions.Hosting;
using Uno.Extensions.Networking;
using Uno.Extensions.Navigation;
using Uno.Extensions.Navigation.Toolkit;
using Uno.Extensions.Serialization;
using Uno.Extensions.Storage;
using Uno.Extensions.Toolkit;
using Uno.Extensions.SourceGenerators;
using Uno.Extensions.Http;
using Uno.Microsoft.Logging;
using NorneVex.Models;
using NorneVex.ViewModels.Account;
using NorneVex.ViewModels;
using NorneVex.Views.Accounts;

namespace NorneVex;

/// <summary>
/// Uno Platform application class. Override <see cref="OnLaunched"/> to perform
/// application initialization and to customize application-specific operation
/// during application launch behavior.
/// </summary>
public partial class App : Application
{
    /// <summary>
    /// Initializes the singleton application object. This is the first line of authored code
    /// executed, and as such is the logical equivalent of main() or WinMain().
    /// </summary>
    public App()
    {
        this.InitializeComponent();

        S.Initialize("en-us");
    }

    protected Window? MainWindow { get; private set; }
    protected IHost? Host { get; private set; }

    public AppLanguage Language
    {
        get
        {
            try
            {
                var savedLanguage = LocalSettings.ReadString(LocalSettingKeys.CurrentLanguage, "English");
                return Enum.TryParse<AppLanguage>(savedLanguage, true, out var language) ? language : AppLanguage.English;
            }
            catch
            {
                return AppLanguage.English;
            }
        }
        set
        {
            if (value == Language) return;

            LocalSettings.SaveString(LocalSettingKeys.CurrentLanguage, value.ToString());
        }
    }

    /// <summary>
    /// Invoked when the application is launched.
    /// </summary>
    /// <param name="args">Details about the launch request and process.</param>
    protected async override void OnLaunched(LaunchActivatedEventArgs args)
    {
        base.OnLaunched(args);
        base.OnLaunched(args);

        Host = UnoHost.CreateDefaultBuilder()
#if DEBUG
            // Switch to Development environment when running in DEBUG
            .UseEnvironment(Environments.Development)
#endif
            .UseLocalization()
            .UseLogging(configure: (context, logBuilder) =>
            {
                // Configure log levels for different categories of logging
                logBuilder
                    .SetMinimumLevel(
                        context.HostingEnvironment.IsDevelopment() ?
                            LogLevel.Trace :
                            LogLevel.Information)

                    // Default filters for core Uno Platform namespaces
                    .CoreLogLevel(LogLevel.Warning);
            }, enableUnoLogging: true)
            .UseConfiguration(configure: configBuilder =>
                configBuilder
                    .EmbeddedSource<App>()
                    .Section<AppConfig>()
            )
            // Register Json serializers (ISerializer and ISerializer)
            .UseSerialization((context, services) =>
            {
                JsonSerializerHelper.Initialize(context, services);
                services.AddJsonTypeInfo<DeviceInfoModelJsonContext>();
                services.AddJsonTypeInfo<EmployeeModelJsonContext>();
                services.AddJsonTypeInfo<UploadEmployeeFaceResponseJsonContext>();
                services.AddJsonTypeInfo<TranslationModelJsonContext>();
                services.AddJsonTypeInfo<DepartmentsResponseJsonContext>();
                services.AddJsonTypeInfo<BusinessHoursResponseJsonContext>();
                services.AddJsonTypeInfo<BusinessHoursDepartmentRequestJsonContext>();
                services.AddJsonTypeInfo<DepartmentShiftsResponseJsonContext>();
                services.AddJsonTypeInfo<DepartmentsRequestJsonContext>();
                services.AddJsonTypeInfo<AssignBenefitDisbursementRequestJsonContext>();
                services.AddJsonTypeInfo<AssignBenefitDisbursementResponseJsonContext>();

                services.AddJsonTypeInfo<AssignChangeOffDayRequestJsonContext>();
                services.AddJsonTypeInfo<AssignChangeOffDayResponseJsonContext>();
                services.AddJsonTypeInfo<AssignCourseRequestJsonContext>();
                services.AddJsonTypeInfo<AssignCourseResponseJsonContext>();

                services.AddJsonTypeInfo<AssignLoanRequestJsonContext>();
                services.AddJsonTypeInfo<AssignLoanResponseJsonContext>();
                services.AddJsonTypeInfo<AssignPromotionRequestJsonContext>();
                services.AddJsonTypeInfo<AssignPromotionResponseJsonContext>();
                services.AddJsonTypeInfo<TopBenefitResultJsonContext>();
                services.AddJsonTypeInfo<TopBenifetResponseJsonContext>();
                services.AddJsonTypeInfo<TopCourseResponseJsonContext>();

                services.AddJsonTypeInfo<TopCourseResultJsonContext>();
                services.AddJsonTypeInfo<TopExpensesResponseJsonContext>();
                services.AddJsonTypeInfo<TopExpensesResultJsonContext>();
                services.AddJsonTypeInfo<TopLoanResultJsonContext>();
                services.AddJsonTypeInfo<TopLoanResponseJsonContext>();
                services.AddJsonTypeInfo<TopPromotionResultJsonContext>();
                services.AddJsonTypeInfo<TopPromotionResponseJsonContext>();
                services.AddJsonTypeInfo<ManagerSidePendingJobsResultJsonContext>();
                services.AddJsonTypeInfo<ManagerSidePendingJobsResponseJsonContext>();
            })
            .ConfigureServices((context, services) =>
            {
                services.AddSingleton<IOAuthConfigurationBuilder, Server.Identity.IdentityServer.IdentityServerOAuthConfigurationBuilder>();

                services.AddScoped<ILocalizationService, LocalizationService>();

                services.AddScoped<IDocumentService, DocumentService>();

                services.AddSingleton<Controls.IFast_Image_Loader, Controls.Fast_Image_Loader>();
                services.AddSingleton<IDeserializeCore, DeserializeCore>();
            })
            .UseServices(service =>
            {
                service.AddHttpClient();
                service.AddTransient<IRestApiService, RestApiServices>(services =>
                {
                    var services1 = services.GetRequiredService<IHttpClientFactory>();

                    var client = services1.CreateClient(HttpClientHelper.RestApiClientName);

                    return new RestApiServices(client);
                });
            }).UseCoreServices((context, services) =>
            {
                // Register data services for accessing remote web APIs
                services.AddData(
                    services =>
                    {
                        services.AddSingleton<IAppConfigurationService, AppConfigurationService>();

                        services.AddSingleton(configure => new ServerAppDbMigrations());
                        // Register a Sql database source
                        services.AddSqlDataSource();

                        // Register in-memory data source for local authentication
                        services.AddInMemoryDataSource();

                        services.AddScoped<Lornetia.MobileApp.Core.Interrfaces.IEssService, Lornetia.MobileApp.Core.EssService>();
                        services.AddScoped<Lornetia.MobileApp.Core.Interrfaces.IAuthService, Lornetia.MobileApp.Core.AuthService>();
                        services.AddScoped<Lornetia.MobileApp.Core.Interrfaces.IAttendanceService, Lornetia.MobileApp.Core.AttendanceService>();
                        services.AddScoped<Lornetia.MobileApp.Core.Interrfaces.IDocumentService, Lornetia.MobileApp.Core.DocumentService>();
                        services.AddScoped<Lornetia.MobileApp.Core.Interrfaces.IEmployeeCaseService, Lornetia.MobileApp.Core.EmployeeCaseService>();
                        services.AddScoped<Lornetia.MobileApp.Core.Interrfaces.IPendingsService, Lornetia.MobileApp.Core.PendingsService>();
                        services.AddScoped<Lornetia.MobileApp.Core.Interrfaces.ICalendarService, Lornetia.MobileApp.Core.CalendarService>();
                        services.AddScoped<Lornetia.MobileApp.Core.Interrfaces.INotificationService, Lornetia.MobileApp.Core.NotificationService>();
                        services.AddScoped<Lornetia.MobileApp.Core.Interrfaces.IHRService, Lornetia.MobileApp.Core.HRService>();
                        services.AddScoped<Lornetia.MobileApp.Core.Interrfaces.IEmployeeService, Lornetia.MobileApp.Core.EmployeeService>();

                        services.AddSingleton<ICacheService, CacheService>();
                        services.AddSingleton<IDataSyncService, DataSyncService>();
                        services.AddSingleton<ILoadingService, LoadingService>();
                    });
                services.AddSingleton<IAlertService, AlertService>();
                services.AddSingleton<ILocationService, LocationService>();
                services.AddSingleton<IFileStorageService, FileStorageService>();
            })
            .UseNavigation(RegisterRoutes)
            .ConfigureServices(
            (context, services) =>
            {
                services.AddAppAuthentication();

                if (context.Properties["DefaultDataSource"] is not string defaultProvider ||
                    !defaultProvider.Equals("UnoWebAPI"))
                {
                    services.AddRemoteSyncService();
                }

            })
            .ConfigureAppConfiguration(appBuilder =>
            {
                // Modify this to switch between different datasource configurations
                appBuilder.Section<DataConfiguration>();

                var soh = 44;
                appBuilder.ConfigurationSource(configBuilder =>
                {
                    configBuilder.Properties[nameof(AppConfig.ApiBaseUrl)] = Secrets.RESTEndpoint;
                    configBuilder.Properties[nameof(AppConfig.ApiBaseUrlSuffixText)] = Secrets.RESTEndpointSuffixText;

                    configBuilder.Properties[nameof(AppConfig.DeviceSystemOfHours)] = soh;
                });
            }, true).Build();

        var appConfig = Host.Services.GetRequiredService<IOptions<ServerAppConfig>>().Value;

        await Host.Services.GetRequiredService<ServerAppDbMigrations>().MigrateAsync();

        await Host!.StartAsync();

        MainWindow = Host!.Services.GetService<Window>()!;

        MainWindow.Closed += (s, e) => { try { Host?.StopAsync(); } catch { } };

        if (args.Arguments is not (null or ""))
        {
            var protocolArgs = System.Web.HttpUtility.ParseQueryString(args.Arguments);

            var username = protocolArgs.Get("username");
            var message = protocolArgs.Get("message");

            if (username is not null)
            {
                var activationService = Host!.Services.GetRequiredService<IActivationService>();

                await activationService.ActivateAsync(args);

                var navigationService = Host!.Services.GetService<INavigationService>()!;

                await navigationService.NavigateRouteAsync(this, AppRoutes.Login);

                await navigationService.NavigateViewAsync<LoginPage>(this, data: new LoginDto
                {
                    UserName = username
                });
            }

            if (message is "eventbooked")
            {
                var alertService = Host!.Services.GetService<IAlertService>()!;

                alertService!.Show(new AlertType
                {
                    Header = "com_booking_event_message_top".GetLocalized(),
                    Message = "com_booking_event_message".GetLocalized(),
                    Orientation = Orientation.Vertical,
                    Icon = FluentIcons.Checkmark24Regular,
                    IconColor = "SuccessColor",
                    Title = "",
                    Theme = ControlTheme.Success
                });
            }
        }
        else
        {
            var activationService = Host!.Services.GetRequiredService<IActivationService>();

            await activationService.ActivateAsync(args);
        }
    }

    private static IEnumerable<ViewMap> ShellMap => [
        new ViewMap<ShellPage, DashboardShellModel>()

    ];

    internal static IEnumerable<ViewMap> ViewMaps =>
    [
        new ViewMap<SplashPage, SplashViewModel>(),
        new ViewMap<DashboardPage , DashboardViewModel>(),
        new ViewMap<TaskActionPage , EmployeeCaseViewModel>(),
        new ViewMap<AccountPageBase , AccountViewModel>(),
        new ViewMap<NewsDb , NewsViewModel>(),
        new ViewMap<CalendarPage , CalendarViewModel>(),
        new ViewMap<DepartmentAppointmentPage , DepartmentAppointmentViewModel>(),
        new ViewMap<CalendarDetailsPage , CalendarDetailsViewModel>(),
        new ViewMap<MapPage , MapViewModel>(),
        new ViewMap<MapPageV2 , MapViewModel>(),
        // Authentication
        new ViewMap<LoginPage , LoginViewModel>(),
        new ViewMap<RegisterPage , RegisterViewModel>(),

        //Attendance
        new ViewMap<AttendanceSettingsPage , AttendanceSettingsViewModel>(),
        new ViewMap<AttendancePage , AttendanceViewModel>(),
        new ViewMap<AttendanceQrCodePage , AttendanceViewModel>(),
        new ViewMap<AttendanceLocationPage , AttendanceViewModel>(),
        new ViewMap<AttendanceLogsPage , AttendanceLogsViewModel>(),
        new ViewMap<FaceCapturePresenter , FaceCaptureViewModel>(),
        new ViewMap<FaceCaptureUploadPage , FaceCaptureUploadViewModel>(),
        new ViewMap<ManualLocationPickerDialog , LocationPickerViewModel>(),
        new ViewMap<LocationPickerErrorDialog , LocationPickerViewModel>(),

        // Payroll
        new ViewMap<PayrollPageBase , EmployeePayrollViewModel>(),

        // Loans
        new ViewMap<LoansPageBase , EmployeeLoansViewModel>(),
        new ViewMap<AssignLoanPage , AssignLoanFormViewModel>(),

        new ViewMap<EmployeeRequestsPage , EmployeeRequestsViewModel>(),
        new ViewMap<EmployeeRequestPage , EmployeeRequestActionViewModel>(),

        // Holidays
        new ViewMap<EmployeeHolidaysPage , EmployeeHolidaysViewModel>(),

        // Expenses
        new ViewMap<ExpensesPageBase , EmployeeExpensesViewModel>(),

        // holidays
        new ViewMap<EmployeeHolidaysPage , EmployeeHolidaysViewModel>(),

        // Expenses
        new ViewMap<ExpensesPageBase , EmployeeExpensesViewModel>(),

        new ViewMap<BenefitsPageBase , EmployeeBenefitsViewModel>(),

        // Promotions
        new ViewMap<PromotionsPageBase , EmployeePromotionsViewModel>(),

        // Professional Training
        new ViewMap<TrainingsPageBase , EmployeeTrainingsViewModel>(),

        // Leave Requests
        new ViewMap<LeaveRequestPage , LeaveRequestsViewModel>(),
        new ViewMap<NewLeaveRequestPage , LeaveRequestsFormViewModel>(),

        // Account
        new ViewMap<ViewEmployeePage , EmployeeInformationViewModel>(),

        // Settings
        new ViewMap<SettingsPageBase , SettingsViewModel>(),
        new ViewMap<SettingsHeaderPage , SettingsViewModel>(),
        new ViewMap<SettingsPage , SettingsViewModel>(),

        new ViewMap<WorkingHoursSplashPage , WorkingHoursViewModel>(),
        new ViewMap<AssignWorkingHoursPage , AssignWorkingHoursFormViewModel>(),
        new ViewMap<AddEmpFacePage , UploadEmployeeFaceViewModel>(),
        new ViewMap<AddMyFacePage , UploadEmployeeFaceViewModel>(),
        new ViewMap<AddMyFacePageV2 , UploadEmployeeFaceViewModel>(),

        new ViewMap<SurveysPage , EmployeeSurveysViewModel>(),
        new ViewMap<SurveyPage , EmployeeSurveysViewModel>(),

        new ViewMap<AssignDepartmentShiftPage , AssignDepartmentShiftFormViewModel>(),
        new ViewMap<AssignBenefitDisbursementPage , AssignBenefitDisbursementFormViewModel>(),
        new ViewMap<AssignChangeOffDayPage , AssignChangeOffDayFormViewModel>(),
        new ViewMap<AssignCoursePage , AssignCourseFormViewModel>(),
        new ViewMap<AssignExcusePage , AssignExcuseFormViewModel>(),
        new ViewMap<AssignOvertimePage , AssignOvertimeFormViewModel>(),
        new ViewMap<AssignPromotionPage , AssignPromotionFormViewModel>(),
        new ViewMap<AssignResignationPage , AssignResignationFormViewModel>(),
        new ViewMap<AssignShortLeavePage , AssignShortLeaveFormViewModel>(),
        new ViewMap<AssignAnnualLeavePage , AssignVacationFormViewModel>(),
        new ViewMap<AssignWorkFromHomePage , AssignWorkFromHomeFormViewModel>(),
        new ViewMap<CoursesStatisticsPage , CoursesStatisticsViewModel>(),
        new ViewMap<BenifitsStatisticsPage , BenefitsStatisticsViewModel>(),
        new ViewMap<ExpensesStatisticsPage , ExpensesStatisticsViewModel>(),
        new ViewMap<LoansStatisticsPage , LoansStatisticsViewModel>(),
        new ViewMap<PromotionsStatisticsPage , PromotionsStatisticsViewModel>(),
        new ViewMap<PendingJobsPage , PendingJobsViewModel>(),
        ];

    private static void RegisterRoutes(IViewRegistry views, IRouteRegistry routes)
    {

        views.Register(
            [.. ShellMap],
            [.. ViewMaps]
            );
        routes.Register(
            new RouteMap("SplashPage" , View: views.FindByView<SplashPage>()),
            new RouteMap("" , View: views.FindByView<DashboardPage>(),
                Nested: [new ("Main" , View: views.FindByView<DashboardPage>() , IsDefault: true)]),
            new RouteMap("LoginPage" , View: views.FindByView<LoginPage>()),
            new RouteMap("TaskActionPage" , View: views.FindByView<TaskActionPage>()),
            new RouteMap("AccountPageBase" , View: views.FindByView<AccountPageBase>() , Nested: [
                    new("Main" , View: views.FindByView<AccountPageBase>(), IsDefault: true),
                    new("ResetPassword", View: views.FindByView<ResetPasswordPage>()),
                    new("ResetSelfPassword", View: views.FindByView<ResetSelfPasswordPage>()),
                    new("TermsOfServices", View: views.FindByView<TermsOfServicesPage>()),
                    new("ChangeServer", View: views.FindByView<ChangeServerPage>())
            ]),
            new RouteMap("AccountManagment" , View: views.FindByView<AccountManagmentPage>()),
            new RouteMap("NewsPage" , View: views.FindByView<NewsPage>()),
            new RouteMap("NewsDb" , View: views.FindByView<NewsDb>()),
            new RouteMap("CalendarPage" , View: views.FindByView<CalendarPage>()),
            new RouteMap("DepartmentAppointmentPage" , View: views.FindByView<DepartmentAppointmentPage>()),
            new RouteMap("CalendarDetailsPage" , View: views.FindByView<CalendarDetailsPage>()),

            // Attendance
            new RouteMap("AttendanceSettingsPage", View: views.FindByView<AttendanceSettingsPage>()),
            new RouteMap("AttendancePage", View: views.FindByView<AttendancePage>()),
            new RouteMap("AttendanceQrCodePage", View: views.FindByView<AttendanceQrCodePage>()),
            new RouteMap("AttendanceLocationPage", View: views.FindByView<AttendanceLocationPage>()),
            new RouteMap("AttendanceLocationPage", View: views.FindByView<AttendanceLocationPage>()),
            new RouteMap("AttendanceLogsPage", View: views.FindByView<AttendanceLogsPage>()),
            new RouteMap("ManualLocationPickerDialog", View: views.FindByView<ManualLocationPickerDialog>()),
            new RouteMap("LocationPickerErrorDialog", View: views.FindByView<LocationPickerErrorDialog>()),

            // Payroll
            new RouteMap("PayrollPageBase", View: views.FindByView<PayrollPageBase>()),
            new RouteMap("PayrollSettingsPage", View: views.FindByView<PayrollSettingsPage>()),

            // Loans
            new RouteMap("LoansPageBase", View: views.FindByView<LoansPageBase>()),
            new RouteMap("LoansSettingsPage", View: views.FindByView<LoansSettingsPage>()),
            new RouteMap("AssignLoanPage", View: views.FindByView<AssignLoanPage>()),

            // Leave Request
            new RouteMap("LeaveRequestPage", View: views.FindByView<LeaveRequestPage>()),
            new RouteMap("NewLeaveRequestPage", View: views.FindByView<NewLeaveRequestPage>()),

            // Employee Requests
            new RouteMap("EmployeeRequestsPage", View: views.FindByView<EmployeeRequestsPage>()),
            new RouteMap("EmployeeRequestPage", View: views.FindByView<EmployeeRequestPage>()),

            // holidays
            new RouteMap("EmployeeHolidaysPage", View: views.FindByView<EmployeeHolidaysPage>()),

            // Expenses
            new RouteMap("ExpensesPageBase", View: views.FindByView<ExpensesPageBase>()),
            new RouteMap("ExpensesSettingsPage", View: views.FindByView<ExpensesSettingsPage>()),

            // Benefits
            new RouteMap("BenefitsPageBase", View: views.FindByView<BenefitsPageBase>()),
            new RouteMap("BenefitsSettingsPage", View: views.FindByView<BenefitsSettingsPage>()),

            // Promotions
            new RouteMap("PromotionsPageBase", View: views.FindByView<PromotionsPageBase>()),

            // Professional Training
            new RouteMap("TrainingsPageBase", View: views.FindByView<TrainingsPageBase>()),
            new RouteMap("TrainingsSettingsPage", View: views.FindByView<TrainingsSettingsPage>()),
            new RouteMap("ViewEmployeePage", View: views.FindByView<ViewEmployeePage>()),

            new RouteMap("SettingsPageBase", View: views.FindByView<SettingsPageBase>())
            {
                 Nested = [
                    new RouteMap("SettingsHeaderPage", View: views.FindByView<SettingsHeaderPage>()),
                    new RouteMap("SettingsPage", View: views.FindByView<SettingsPage>()),
                ]
            },
            new RouteMap("WorkingHoursSplashPage", View: views.FindByView<WorkingHoursSplashPage>()),
            new RouteMap("AssignWorkingHoursPage", View: views.FindByView<AssignWorkingHoursPage>()),
            new RouteMap("AddEmpFacePage", View: views.FindByView<AddEmpFacePage>()),
            new RouteMap("AddMyFacePage", View: views.FindByView<AddMyFacePage>()),
            new RouteMap("AddMyFacePageV2", View: views.FindByView<AddMyFacePageV2>()),
            new RouteMap("SurveysPage", View: views.FindByView<SurveysPage>()),
            new RouteMap("SurveyPage", View: views.FindByView<SurveyPage>()),
            new RouteMap("FaceCapturePresenter", View: views.FindByView<FaceCapturePresenter>()),
            new RouteMap("FaceCaptureUploadPage", View: views.FindByView<FaceCaptureUploadPage>()),
            new RouteMap("MapPage", View: views.FindByView<MapPage>()),

            new RouteMap("AssignDepartmentShiftPage", View: views.FindByView<AssignDepartmentShiftPage>()),
            new RouteMap("AssignBenefitDisbursementPage", View: views.FindByView<AssignBenefitDisbursementPage>()),
            new RouteMap("AssignChangeOffDayPage", View: views.FindByView<AssignChangeOffDayPage>()),
            new RouteMap("AssignCoursePage", View: views.FindByView<AssignCoursePage>()),
            new RouteMap("AssignExcusePage", View: views.FindByView<AssignExcusePage>()),
            new RouteMap("AssignOvertimePage", View: views.FindByView<AssignOvertimePage>()),
            new RouteMap("AssignPromotionPage", View: views.FindByView<AssignPromotionPage>()),
            new RouteMap("AssignResignationPage", View: views.FindByView<AssignResignationPage>()),
            new RouteMap("AssignShortLeavePage", View: views.FindByView<AssignShortLeavePage>()),
            new RouteMap("AssignAnnualLeavePage", View: views.FindByView<AssignAnnualLeavePage>()),
            new RouteMap("AssignWorkFromHomePage", View: views.FindByView<AssignWorkFromHomePage>()),
            new RouteMap("CoursesStatisticsPage", View: views.FindByView<CoursesStatisticsPage>()),
            new RouteMap("BenifitsStatisticsPage", View: views.FindByView<BenifitsStatisticsPage>()),
            new RouteMap("ExpensesStatisticsPage", View: views.FindByView<ExpensesStatisticsPage>()),
            new RouteMap("LoansStatisticsPage", View: views.FindByView<LoansStatisticsPage>()),
            new RouteMap("PromotionsStatisticsPage", View: views.FindByView<PromotionsStatisticsPage>()),
            new RouteMap("PendingJobsPage", View: views.FindByView<PendingJobsPage>())
        );
    }
}
