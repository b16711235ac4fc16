using Lornetia.MobileApp.Core;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Activations;
using NorneVex.Areas.Logs;
using NorneVex.Configurations;
using NorneVex.Interfaces;
using NorneVex.Services;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.UI.Xaml;
using Windows.Storage;
using NorneVex.ViewModels;
using NorneVex.Views;
using UnoHost = Microsoft.Extensions.Hosting.Host;
using NorneVex.Controls;
using NorneVex.Helpers;
using NorneVex.Helpers.Commands.Internals;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml.Controls;
using NorneVex.Models;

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

        LocaleString.IsEnglishFunc = () => Language == AppLanguage.English;
    }

    protected Window? MainWindow { get; private set; }
    protected IHost? Host { get; private set; }

    public AppLanguage Language
    {
        get
        {
            try
            {
                var savedLanguage = ApplicationData.Current.LocalSettings.Values[nameof(Language)] as string ?? "English";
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

            ApplicationData.Current.LocalSettings.Values[nameof(Language)] = value.ToString();
        }
    }

    /// <summary>
    /// Invoked when the application is launched.
    /// </summary>
    /// <param name="args">Details about the launch request and process.</param>
    protected async override void OnLaunched(LaunchActivatedEventArgs args)
    {
        base.OnLaunched(args);

        Host = UnoHost.CreateDefaultBuilder()
#if DEBUG
            // Switch to Development environment when running in DEBUG
            .UseEnvironment(Environments.Development)
#endif
            .UseContentRoot(AppContext.BaseDirectory)
            .ConfigureLogging((context, logBuilder) =>
            {
                // Configure log levels for different categories of logging
                logBuilder
                    .SetMinimumLevel(
                        context.HostingEnvironment.IsDevelopment() ?
                            LogLevel.Trace :
                            LogLevel.Information);
                // the in-app log the log page shows
                logBuilder.AddLornetiaLogger();
            })
            // appsettings.json beside the app, then NORNEVEX_* variables (NORNEVEX_BASEURL, NORNEVEX_GPS__STATE, ...),
            // give AppConfig its BaseUrl and the camera, GPS and push stand-ins their settings
            .ConfigureAppConfiguration(configBuilder => configBuilder.AddEnvironmentVariables("NORNEVEX_"))
            .ConfigureServices((context, services) =>
            {
                services.AddSingleton<IAppConfig>(sp =>
                {
                    var config = ActivatorUtilities.CreateInstance<AppConfig>(sp);
                    context.Configuration.Bind(config);
                    return config;
                });

                services.AddSingleton<Lornetia.MobileApp.Core.Interrfaces.IEssService, Lornetia.MobileApp.Core.Services.EssService>();
                services.AddSingleton<Lornetia.MobileApp.Core.Interrfaces.IAuthService, Lornetia.MobileApp.Core.Services.AuthService>();
                services.AddSingleton<Lornetia.MobileApp.Core.Interrfaces.IAttendanceService, Lornetia.MobileApp.Core.Services.AttendanceService>();
                services.AddSingleton<Lornetia.MobileApp.Core.Interrfaces.IEmployeeService, Lornetia.MobileApp.Core.Services.EmployeeService>();
                services.AddSingleton<Lornetia.MobileApp.Core.Interrfaces.ILeaveService, Lornetia.MobileApp.Core.Services.LeaveService>();
                services.AddSingleton<Lornetia.MobileApp.Core.Interrfaces.IMemoService, Lornetia.MobileApp.Core.Services.MemoService>();
                services.AddSingleton<Lornetia.MobileApp.Core.Interrfaces.IDecisionService, Lornetia.MobileApp.Core.Services.DecisionService>();
                services.AddSingleton<Lornetia.MobileApp.Core.Interrfaces.IRequestService, Lornetia.MobileApp.Core.Services.RequestService>();
                services.AddSingleton<Lornetia.MobileApp.Core.Interrfaces.IDynamicRequestService, Lornetia.MobileApp.Core.Services.DynamicRequestService>();
                services.AddSingleton<ITokenProvider, TokenProvider>();

                services.AddSingleton<FileStorageService>();
                services.AddSingleton<ITokenStorageService>(sp => sp.GetRequiredService<FileStorageService>());
                services.AddSingleton<IFileStorageService>(sp => sp.GetRequiredService<FileStorageService>());
                services.AddSingleton<AppService>();
                services.AddSingleton<IAppService>(sp => sp.GetRequiredService<AppService>());
                services.AddSingleton<ILanguageService>(sp => sp.GetRequiredService<AppService>());
                services.AddSingleton(context.Configuration.GetSection("Camera").Get<Stubs.Devices.StandInCamera>() ?? new());
                services.AddSingleton(context.Configuration.GetSection("Gps").Get<Stubs.Devices.StandInGps>() ?? new());
                context.Configuration.GetSection("Push").Bind(Plugin.Firebase.CloudMessaging.CrossFirebaseCloudMessaging.Current);
                services.AddSingleton<ILocationService, LocationService>();
                services.AddSingleton<ITrackingService, TrackingService>();
                services.AddSingleton<IDeviceService, DeviceService>();
                services.AddSingleton<IFaceCaptureService, FaceCaptureService>();
                services.AddSingleton<Window>(_ => new Window());
                services.AddSingleton<INavigationService, NavigationService>();
                services.AddSingleton<IActivationHandler, ActivationHandler>();

                services.AddTransient<ShellViewModel>();
                services.AddTransient<SplashViewModel>();
                services.AddTransient<LoginViewModel>();
                services.AddTransient<ConfirmLoginViewModel>();
                services.AddTransient<ForgetPasswordViewModel>();
                services.AddTransient<SettingsViewModel>();
                services.AddTransient<SplashPage>();
                services.AddTransient<LoginPage>();
                services.AddTransient<ConfirmLoginPage>();
                services.AddTransient<ForgetPasswordPage>();
                services.AddTransient<SettingsPage>();
                services.AddMemoryCache();
                services.AddSingleton<UserManager>();
                services.AddTransient<HomeViewModel>();
                services.AddTransient<HomePage>();
                NavigationRoute.Register(PageUrls.HOME, typeof(HomePage));
                services.AddSingleton<NorneVex.Managers.LornetiaClient>();
                services.AddTransient<NotificationViewModel>();
                services.AddTransient<NotificationPage>();
                NavigationRoute.Register(PageUrls.NOTIFICATIONS, typeof(NotificationPage));
                Form<NotificationDetailsPage, NotificationDetailsViewModel>(PageUrls.NOTIFICATIONS_DETAILS);
                services.AddTransient<EssViewModel>();
                services.AddTransient<EssPage>();
                NavigationRoute.Register(PageUrls.ESS, typeof(EssPage));
                services.AddTransient<PendingOperationViewModel>();
                services.AddTransient<PendingOperationPage>();
                NavigationRoute.Register(PageUrls.PENDING_OPERATIONS, typeof(PendingOperationPage));
                services.AddTransient<EmployeeViewModel>();
                services.AddTransient<EmployeePage>();
                NavigationRoute.Register(PageUrls.EMPLOYEE, typeof(EmployeePage));
                services.AddTransient<ManagerViewModel>();
                services.AddTransient<ManagerPage>();
                NavigationRoute.Register(PageUrls.MANAGER, typeof(ManagerPage));
                services.AddTransient<LogPage>();
                NavigationRoute.Register(PageUrls.LOG, typeof(LogPage));
                NavigationRoute.Register(PageUrls.SPLASH, typeof(SplashPage));
                NavigationRoute.Register(PageUrls.LOGIN, typeof(LoginPage));
                NavigationRoute.Register(PageUrls.CONFIRM_LOGIN, typeof(ConfirmLoginPage));
                NavigationRoute.Register($"{PageUrls.LOGIN}/{PageUrls.FORGET_PASSWORD}", typeof(ForgetPasswordPage));
                NavigationRoute.Register(PageUrls.SETTINGS, typeof(SettingsPage));

                // manager jobs: pending requests and decisions, team attendance and shifts, requests filed for an employee
                services.AddTransient<PendingRequestViewModel>();
                services.AddTransient<PendingRequestPage>();
                NavigationRoute.Register(PageUrls.PENDING_REQUESTS, typeof(PendingRequestPage));
                services.AddTransient<PendingDecisionViewModel>();
                services.AddTransient<PendingDecisionPage>();
                NavigationRoute.Register(PageUrls.PENDING_DECISIONS, typeof(PendingDecisionPage));
                services.AddTransient<AssignLoanViewModel>();
                services.AddTransient<AssignLoanPage>();
                NavigationRoute.Register(PageUrls.ASSIGN_LOAN, typeof(AssignLoanPage));
                Form<AssignFixationSalaryPage, AssignFixationSalaryViewModel>(PageUrls.ASSIGN_FIXATION_SALARY);
                Form<AssignOutOfOfficePage, AssignOutOfOfficeViewModel>(PageUrls.ASSIGN_OUT_OF_OFFICE);
                Form<AssignPurchasePage, AssignPurchaseViewModel>(PageUrls.ASSIGN_PURCHASE);
                Form<AssignRemoteWorkPage, AssignRemoteWorkViewModel>(PageUrls.ASSIGN_REMOTE_WORK);
                Form<AssignLeavePage, AssignLeaveViewModel>(PageUrls.ASSIGN_LEAVE);
                Form<AssignRequestPage, AssignRequestViewModel>(PageUrls.ASSIGN_REQUEST);
                services.AddSingleton<EmployeesViewModel>();
                Form<AssignPerdiemPage, AssignPerdiemViewModel>(PageUrls.ASSIGN_PERDIEM);
                Form<AssignBenefitDisbursementPage, AssignBenefitDisbursementViewModel>(PageUrls.ASSIGN_BENEFIT_DISBURSEMENT);
                Form<AssignChangeOffDayPage, AssignChangeOffDayViewModel>(PageUrls.ASSIGN_CHANGE_OFF_DAY);
                Form<AssignCoursePage, AssignCourseViewModel>(PageUrls.ASSIGN_COURSE);
                Form<AssignExcusePage, AssignExcuseViewModel>(PageUrls.ASSIGN_EXCUSE);
                Form<AssignOvertimePage, AssignOverTimeViewModel>(PageUrls.ASSIGN_OVERTIME);
                Form<AssignGrievancePage, AssignGrievanceViewModel>(PageUrls.ASSIGN_GRIEVANCE);
                Form<AssignResignationPage, AssignResignationViewModel>(PageUrls.ASSIGN_RESIGNATION);
                Form<AssignSalaryLetterPage, AssignSalaryLetterViewModel>(PageUrls.ASSIGN_SALARY_LETTER);
                Form<AssignTravelTicketPage, AssignTravelTicketViewModel>(PageUrls.Assign_TRAVEL_TICKET);
                Form<AssignWorkShiftPage, AssignWorkShiftViewModel>(PageUrls.Assign_WORK_SHIFT);
                Form<AssignMissingPunchPage, AssignMissingPunchViewModel>(PageUrls.ASSIGN_MISSING_PUNCH);
                services.AddTransient<ManagerAttendanceRecordsViewModel>();
                services.AddTransient<ManagerAttendanceRecordsPage>();
                NavigationRoute.Register(PageUrls.MANAGER_ATTENDANCE_RECORDS, typeof(ManagerAttendanceRecordsPage));
                services.AddTransient<ManagerAttendanceDetailsViewModel>();
                services.AddTransient<ManagerAttendanceDetailsPage>();
                NavigationRoute.Register(PageUrls.MANAGER_ATTENDANCE_Details, typeof(ManagerAttendanceDetailsPage));
                services.AddTransient<WorkshiftsViewModel>();
                services.AddTransient<WorkshiftsPage>();
                NavigationRoute.Register(PageUrls.MANAGER_WORKSHIFTS, typeof(WorkshiftsPage));
                services.AddTransient<WorkshiftDetailsViewModel>();
                services.AddTransient<WorkshiftDetailsPage>();
                NavigationRoute.Register(PageUrls.MANAGER_WORKSHIFTS_DETAILS, typeof(WorkshiftDetailsPage));
                // my records: requests, payslips, leaves, decisions, violations, memos
                services.AddTransient<RequestDetailsViewModel>();
                services.AddTransient<EmployeeRequestsPage>();
                services.AddTransient<RequestDetailsPage>();
                NavigationRoute.Register(PageUrls.EMPLOYEE_REQUESTS, typeof(EmployeeRequestsPage));
                NavigationRoute.Register(PageUrls.REQUEST_DETAILS, typeof(RequestDetailsPage));
                services.AddTransient<PayslipDetailsViewModel>();
                services.AddTransient<EmployeePayslipsPage>();
                services.AddTransient<PayslipDetailsPage>();
                NavigationRoute.Register(PageUrls.EMPLOYEE_PAYSLIPS, typeof(EmployeePayslipsPage));
                NavigationRoute.Register(PageUrls.PAYSLIP_DETAILS, typeof(PayslipDetailsPage));

                // attendance: punch, face check-in and registration, records, shifts
                services.AddTransient<PunchViewModel>();
                services.AddTransient<PunchPage>();
                NavigationRoute.Register(PageUrls.PUNCH, typeof(PunchPage));
                services.AddTransient<AttendanceViewModel>();
                services.AddTransient<AttendancePage>();
                NavigationRoute.Register(PageUrls.ATTENDANCE, typeof(AttendancePage));
                services.AddTransient<FaceRecognitionAttendanceViewModel>();
                services.AddTransient<FaceRecognitionAttendancePage>();
                NavigationRoute.Register(PageUrls.FACERECOGNITIONATTENDANCE, typeof(FaceRecognitionAttendancePage));
                services.AddTransient<AttendanceRecordsViewModel>();
                services.AddTransient<AttendanceRecordsPage>();
                NavigationRoute.Register(PageUrls.ATTENDANCE_RECORDS, typeof(AttendanceRecordsPage));
                services.AddTransient<PunchRecordsViewModel>();
                services.AddTransient<PunchRecordsPage>();
                NavigationRoute.Register(PageUrls.ATTENDANCE_PUNCHRECORDS, typeof(PunchRecordsPage));
                services.AddTransient<EmployeeWorkshiftViewModel>();
                services.AddTransient<EmployeeWorkshiftPage>();
                NavigationRoute.Register(PageUrls.ATTENDANCE_WORKSHIFTS, typeof(EmployeeWorkshiftPage));
                services.AddTransient<AttendanceDetailsViewModel>();
                services.AddTransient<AttendanceDetailsPage>();
                NavigationRoute.Register(PageUrls.ATTENDANCE_DETAILS, typeof(AttendanceDetailsPage));
                services.AddTransient<ChangeWorkshiftViewModel>();
                services.AddTransient<ChangeWorkshift>();
                NavigationRoute.Register(PageUrls.WORK_SHIFT, typeof(ChangeWorkshift));
                services.AddTransient<EmployeeLeaveViewModel>();
                services.AddTransient<EmployeeLeavePage>();
                NavigationRoute.Register(PageUrls.EMPLOYEE_LEAVES, typeof(EmployeeLeavePage));
                services.AddTransient<DecisionDetailsViewModel>();
                services.AddTransient<EmployeeDecisionPage>();
                services.AddTransient<DecisionDetailsPage>();
                NavigationRoute.Register(PageUrls.EMPLOYEE_DECISIONS, typeof(EmployeeDecisionPage));
                NavigationRoute.Register(PageUrls.DECISION_DETAILS, typeof(DecisionDetailsPage));

                // self-service forms (E1-E17): each page with its view model, at its route
                void Form<TPage, TViewModel>(string route) where TPage : Page where TViewModel : class
                {
                    services.AddTransient<TViewModel>();
                    services.AddTransient<TPage>();
                    NavigationRoute.Register(route, typeof(TPage));
                }
                Form<LeavePage, LeaveViewModel>(PageUrls.LEAVE);
                Form<LoanPage, LoanViewModel>(PageUrls.LOAN);
                Form<SalaryLetterPage, SalaryLetterViewModel>(PageUrls.SALARY_LETTER);
                Form<FixationSalaryPage, FixationSalaryViewModel>(PageUrls.FIXATION_SALARY);
                Form<BenefitDisbursementPage, BenefitDisbursementViewModel>(PageUrls.BENEFITDISBURSEMENT);
                Form<MissingPunchPage, MissingPunchViewModel>(PageUrls.MISSINGPUNCH);
                Form<OutOfOfficePage, OutOfOfficeViewModel>(PageUrls.OUT_OF_OFFICE);
                Form<OvertimePage, OvertimeViewModel>(PageUrls.OVERTIME);
                Form<PerdiemPage, PerdiemViewModel>(PageUrls.PERDIEM);
                Form<CoursePage, CourseViewModel>(PageUrls.COURSE);
                Form<GrievancePage, GrievanceViewModel>(PageUrls.GRIEVANCE);
                Form<ExcusePage, ExcuseViewModel>(PageUrls.EXCUSE);
                Form<ResignationPage, ResignationViewModel>(PageUrls.RESIGNATION);
                Form<PurchasePage, PurchaseViewModel>(PageUrls.PURCHASE);
                Form<TravelTicketPage, TravelTicketViewModel>(PageUrls.TRAVEL_TICKET);
                Form<ChangeOffDayPage, ChangeOffDayViewModel>(PageUrls.CHANGE_OF_DAY);
                Form<RemoteWorkPage, RemoteWorkViewModel>(PageUrls.REMOTE_WORK);
                services.AddTransient<AddMyFaceViewModel>();
                services.AddTransient<AddMyFacePage>();
                NavigationRoute.Register(PageUrls.ADDMYFACE, typeof(AddMyFacePage));
                services.AddTransient<AddEmpFaceViewModel>();
                services.AddTransient<AddEmpFacePage>();
                NavigationRoute.Register(PageUrls.ADDEMPFACE, typeof(AddEmpFacePage));
                services.AddTransient<EmployeeViolationsViewModel>();
                services.AddTransient<ViolationDetailsViewModel>();
                services.AddTransient<EmployeeViolationsPage>();
                services.AddTransient<ViolationDetailsPage>();
                NavigationRoute.Register(PageUrls.EMPLOYEE_VIOLATIONS, typeof(EmployeeViolationsPage));
                NavigationRoute.Register(PageUrls.VIOLATION_DETAILS, typeof(ViolationDetailsPage));
                services.AddTransient<EmployeeMemoesViewModel>();
                services.AddTransient<MemoDetailsViewModel>();
                services.AddTransient<EmployeeMemoesPage>();
                services.AddTransient<MemoDetailsPage>();
                NavigationRoute.Register(PageUrls.EMPLOYEE_MEMOES, typeof(EmployeeMemoesPage));
                NavigationRoute.Register(PageUrls.MEMO_DETAILS, typeof(MemoDetailsPage));
                Form<Areas.DynamicRequests.Views.DynamicRequestPage, Areas.DynamicRequests.ViewModels.DynamicRequestViewModel>(PageUrls.Dynamic_Request);

                // demo pages; the plain pages show in a frame of their own, those without a PageUrls route go by name
                void Demo<TPage>(string route) where TPage : Page
                {
                    services.AddTransient<TPage>();
                    NavigationRoute.Register(route, typeof(TPage));
                }
                Demo<ThemePage>(PageUrls.THEME);
                Demo<FormPage>(PageUrls.FORMS);
                Demo<ControlsPage>(PageUrls.CONTROLS);
                Demo<TypographyPage>(PageUrls.TYPOGRAPHY);
                Demo<SecondPage>(PageUrls.SECOND_PAGE);
                Demo<TabPage>(nameof(TabPage));
                Demo<Views.Demos.FramePage<TestPage>>(PageUrls.TEST);
                Demo<Views.Demos.FramePage<RtlTestPage>>(nameof(RtlTestPage));
                Demo<Views.Demos.FramePage<DesignPage>>(nameof(DesignPage));
                Demo<Views.Demos.FramePage<ThirdPage>>(nameof(ThirdPage));
                Demo<Views.Demos.FramePage<Views.Demos.PageAnimationTest>>(nameof(Views.Demos.PageAnimationTest));
            }).Build();

        await Host!.StartAsync();

        LogsManager.Instance.IsEnabled = (await Host.Services.GetRequiredService<IFileStorageService>().GetUserSettings())?.ReadErrorLog == true;

        MainWindow = Host!.Services.GetService<Window>()!;

        MainWindow.Closed += (s, e) => { try { Host?.StopAsync(); } catch { } };

        if (args.Arguments is not (null or ""))
        {
            var protocolArgs = System.Web.HttpUtility.ParseQueryString(args.Arguments);

            var username = protocolArgs.Get("username");

            if (username is not null)
            {
                var activationService = Host!.Services.GetRequiredService<IActivationHandler>();

                await activationService.Activate();

                var navigationService = Host!.Services.GetService<INavigationService>()!;

                await navigationService.NavigateTo(PageUrls.LOGIN, new LoginModel
                {
                    Email = username
                });
            }
        }
        else
        {
            var activationService = Host!.Services.GetRequiredService<IActivationHandler>();

            await activationService.Activate();
        }
    }
}
