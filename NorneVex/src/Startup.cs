/*
 * Builds the app's dependency-injection container. ConfigureService sets logging to Debug and adds
 * services for navigation, messaging and a mediator with its own dispatcher. It also adds caching,
 * device and network, authentication, request and attendance, fingerprint and logging services.
 * Most of these are AddSingleton calls, so the container creates each service the first time it is
 * resolved and gives that one instance to every consumer afterwards. NavigationService resolves
 * its Window and each page from this container at navigation time. Because NavigationService is a
 * singleton, its back stack lasts across pages.
 */
using System;
using System.Net.Http;
using System.Reflection;
using NorneVex.Native.NET.Core.Fingerprints;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace NorneVex
{
	/// <summary>
	/// Holds no state and only fills the collection it is given. Calling ConfigureService twice on
	/// one collection would add each AddSingleton descriptor twice.
	/// </summary>
	public class Startup
	{
		 /// <summary>
		 /// Only adds descriptors; nothing is built until something asks for a service. If a
		 /// service type were registered twice, GetRequiredService would return the last
		 /// registration while an IEnumerable of it would yield both, so the order of these calls
		 /// matters only for repeats.
		 /// </summary>
		 public static void ConfigureService(IServiceCollection services)
		{
			services.AddLogging(builder =>
			{
				// With Debug as the floor, Debug, Information, Warning, Error and Critical
				// messages pass and Trace messages are dropped, unless a provider or filter sets
				// its own level.
				builder.SetMinimumLevel(LogLevel.Debug);
			});
			// Registering this as a singleton gives the app one back stack and one current route.
			// As a transient, each resolve would start with an empty stack, and GoBack, which
			// needs at least two entries, would do nothing.
			services.AddSingleton<INavigationService, NavigationService>();
			// Registered by its concrete type with no interface, so it can be injected only by
			// asking for InitialNavToUApp itself.
			services.AddSingleton<InitialNavToUApp>();
			services.AddSingleton<ITokenManager, TokenManager>();
			services.AddSingleton<IUApp, UApp>();
			services.AddFirebaseMessaging();
			/////////////////////////
			/// 
			/// 1- Supervision
			///
			services.AddMediator(option =>
			{
				option.ReplaceDispatcher<CustomDispatcher>();
			});
			services.AddSingleton<ISupervisionService, SupervisionService>();
			/////////////////////////
			/// 
			/// 2- Caching
			///
			#region In Memory Caching service

			services.AddMemoryCache();

			#endregion
			#region Database caching service 

			// As a singleton, one database instance is shared by every class that takes
			// IAppDatabase.
			services.AddSingleton<IAppDatabase, AppDatabase>();

			#endregion
			/////////////////////////
			/// 
			/// 3- Hardcoded messages
			///
			#region Message service 
			services.AddSingleton<IMessageService, MessageService>();
			#endregion
			/////////////////////////
			/// 
			/// 5- Native services
			///
			#region Native Services
			// System Services
			services.AddSingleton<IAppInfoService, AppInfoService>();
			services.AddSingleton<IProcessService, ProcessService>();
			services.AddSingleton<IHardwareService, HardwareService>();
			services.AddSingleton<IEventTypeTranslator, EventTypeTranslator>();

		    // Hardware Information Services
			services.AddSingleton<IBatteryService, BatteryService>();
			services.AddSingleton<ICameraService, CameraService>();
			services.AddSingleton<ICellularNetworksService, CellularNetworksService>();
			services.AddSingleton<ICPUService, CPUService>();
			services.AddSingleton<IDisplayService, DisplayService>();
			services.AddSingleton<IDisplayTranslator, DisplayTranslator>();
			services.AddSingleton<IGPUService, GPUService>();
			services.AddSingleton<INetIdentityTranslator, NetIdentityTranslator>();
			services.AddSingleton<IOSService, OSService>();
			services.AddSingleton<IWifiNetworksService, WifiNetworksService>();
			services.AddSingleton<IXboxAccessoriesService, XboxAccessoriesService>();
			services.AddSingleton<ILightLevelService, LightLevelService>();
			services.AddSingleton<IThermometerChipTranslator, ThermometerChipTranslator>();
			services.AddSingleton<IThermometerTranslator, ThermometerTranslator>();
		#endregion

		#region Network device services

		services.AddSingleton<IHttpsCertificateSource, HttpsLocalCertificateSource>();

		// Any class that takes IHttpClientFactory and calls CreateClient gets its HttpClient from
		// NativeNetworkFactory.
		services.AddSingleton<IHttpClientFactory, NativeNetworkFactory>();

		services.AddSingleton<ILornetiaSslSupport, LornetiaSslSupport>();

		#endregion
		/////////////////////////
		/// 
		/// 6- platform services
		///
		#region Platform services 

		RegisterPlatformServices(services);

		#endregion
		/////////////////////////
		/// 
		/// 7- Native connection services
		///
		#region native core service

			services.AddSingleton<IExitService, ExitService>();

			services.AddSingleton<INativeCommand, NativeCommand >();

			services.AddSingleton<INativeCommandValidator, NativeCommandValidator>();

			services.AddSingleton<ILornetiaStorageAccess, LornetiaStorageAccess>();

			services.AddSingleton<ISynchronizeService, SynchronizeService>();

			#endregion
			/////////////////////////
			/// 
			/// 8- Core functionality services
			///
			#region Core services
			#region Authentication Services

			services.AddSingleton<IAuthenticationService, AuthenticationService>();

			services.AddSingleton<ISessionManager, SessionManager>();

			#endregion

			#region Download services
			services.AddSingleton<IDownloadService, DownloadService>();

			services.AddSingleton<IDownloadApp, DownloadApp>();
			#endregion
			#region Core communication services
			services.AddSingleton<ICommunicationService, CommunicationService>();
			#endregion
			#region each module Services
			#region Request Services
			services.AddSingleton<IRequestServices, RequestServices>();

			services.AddSingleton<IRequestTranslation, RequestTranslation>();

			services.AddSingleton<IGrievanceServices, GrievanceServices>();
			#endregion
			#region Attendence Services
			services.AddSingleton<IAttendanceService, AttendanceService>();

			services.AddSingleton<IAttendanceActions, AttendanceActions>();

			services.AddSingleton<IAttendanceLocalization, AttendanceLocalization>();

			services.AddSingleton<IAttendanceTranslation, AttendanceTranslation>();

			services.AddSingleton<IAttendanceRecords, AttendanceRecordsServices>();

			services.AddSingleton<IAttendenceEmpService, AttendenceEmpService>();

			services.AddSingleton<IPayslipServices, PayslipServices>();

			services.AddSingleton<IManageServices, ManageServices>();

			services.AddSingleton<IManageActions, ManageActions>();

			services.AddSingleton<IManagerAttendanceActions, ManagerAttendanceActions>();

			services.AddSingleton<IManagerAttendanceService, ManagerAttendanceService>();

			services.AddSingleton<IManagerWorkshiftActions, ManagerWorkshiftActions>();

			services.AddSingleton<IManagerWorkshiftService, ManagerWorkshiftService>();

			services.AddSingleton<IManagerWorkshiftTranslation, ManagerWorkshiftTranslation>();

			services.AddSingleton<IWorkShiftActions, WorkShiftActions>();

			services.AddSingleton<IWorkShiftService, WorkShiftService>();

			services.AddSingleton<IAttendanceIconProvider, AttendanceIconProvider>();

			services.AddSingleton<IWorkShiftTranslation, WorkShiftTranslation>();

			services.AddSingleton<INotificationsService, NotificationsService>();

			#endregion 
			#region Facial Recognition Services
			services.AddSingleton<IFacialRecognitionService, FacialRecognitionService>();
			services.AddSingleton<IReverseGeocodeService, ReverseGeocodeService>();
			#endregion 
			#region Fingerprint Recognition Service
			// These two are registered by concrete type, so only a consumer that names the class
			// itself, such as a constructor taking LowLevelFingerprintService, can receive them.
			// FingerprintService is reached through IFingerprintService.
			services.AddSingleton<AegisFingerprintSelector>();
			services.AddSingleton<LowLevelFingerprintService>();
			services.AddSingleton<IFingerprintService, FingerprintService>();
			#endregion
			#region Request Actions
			services.AddSingleton<IMissingPunchActions, MissingPunchActions>();
			services.AddSingleton<ISalaryLetterActions, SalaryLetterActions>();
			services.AddSingleton<IExcuseActions, ExcuseActions>();
			services.AddSingleton<IPerdiemActions, PerdiemActions>();
			services.AddSingleton<IOutOfOfficeActions, OutOfOfficeActions>();
			services.AddSingleton<IBenefitDisbursementActions, BenefitDisbursementActions>();
			services.AddSingleton<ILoanActions, LoanActions>();
			services.AddSingleton<IOvertimeActions, OvertimeActions>();
			services.AddSingleton<IResignationActions, ResignationActions>();
			services.AddSingleton<ITravelTicketsActions, TravelTicketsActions>();
			services.AddSingleton<IGrievanceActions, GrievanceActions>();
			services.AddSingleton<ILeaveActions, LeaveActions>();
			services.AddSingleton<ICourseActions, CourseActions>();
			services.AddSingleton<IAddPurchaseActions, AddPurchaseActions>();
			services.AddSingleton<IScheduleActions, ScheduleActions>();
			services.AddSingleton<IMyPermissionsService, MyPermissionsService>();
			services.AddSingleton<IChangeOffDayActions, ChangeOffDayActions>();
			services.AddSingleton<IFixationSalaryActions, FixationSalaryActions>();
			services.AddSingleton<IRemoteWorkActions, RemoteWorkActions>();
			services.AddSingleton<IMyRequestServices,MyRequestServices>();
			#endregion
			#region Request Servcies
			services.AddSingleton<ILeaveServices, LeaveServices>();
			services.AddSingleton<IMissingPunchServices, MissingPunchServices>();
			services.AddSingleton<ISalaryLetterServices, SalaryLetterServices>();
			services.AddSingleton<IExcuseServices, ExcuseServices>();
			services.AddSingleton<IPerdiemServices, PerdiemServices>();
			services.AddSingleton<IOutOfOfficeServices, OutOfOfficeServices>();
			services.AddSingleton<IBenefitDisbursementServices, BenefitDisbursementServices>();
			services.AddSingleton<ILoanServices, LoanServices>();
			services.AddSingleton<IOvertimeServices, OvertimeServices>();
			services.AddSingleton<IResignationServices, ResignationServices>();
			services.AddSingleton<ITravelTicketsServices, TravelTicketsServices>();
			services.AddSingleton<ICourseServices, CourseServices>();
			services.AddSingleton<IAddPurchaseServices, AddPurchaseServices>();
			services.AddSingleton<IScheduleServices, ScheduleServices>();
			services.AddSingleton<IChangeOffDayServices, ChangeOffDayServices>();
			services.AddSingleton<IFixationSalaryServices, FixationSalaryServices>();
			services.AddSingleton<IRemoteWorkServices, RemoteWorkServices>();
			#endregion
			#endregion
			/////////////////////////
			/// 
			/// 9- Localization services
			///
			#region Localization Service
			services.AddSingleton<ILocalizationSource>(sp => new AssemblyResourceSingleLanguageLocalizationSource(Assembly.GetExecutingAssembly().GetName()));

			// The ILocalizationSource above is built by a factory lambda that runs once, on first
			// resolve. GetExecutingAssembly is evaluated inside that lambda, so it yields the name
			// of the assembly containing Startup.
			services.AddSingleton<ILocalizationService, LocalizationService>();
			#endregion
			/////////////////////////
			/// 
			/// 10- logger
			///
				#region Logger Service
				services.AddSingleton<ILoggingService, LoggingService>();

				services.AddSingleton<ILogIntegrityService, LogIntegrityService>();

				services.AddSingleton<ILogIntegrityTranslator, LogIntegrityTranslator>();

				services.AddSingleton<ILoggingConfigurationLoader, LoggingConfigurationLoader>();

				services.AddSingleton<ILoggingSymmetricEncryptionService, LoggingSymmetricEncryptionService>();

				services.AddSingleton<ILogCleanerService, LogCleanerService>();

				services.AddSingleton<ILoggingSink, NativeLoggingSink>();

				services.AddSingleton<ILoggerEventListener, LoggerEventListener>();

				services.AddSingleton<ILogWriter, LogWriter>();

				services.AddSingleton<ILogWriterTranslator, LogWriterTranslator>();

				// The write queue is also a singleton, so every class taking ILogWriteTasksQueue
				// shares one queue instance for the app's lifetime.
				services.AddSingleton<ILogWriteTasksQueue, LogWriteTasksQueue>();
				#endregion
			#endregion

			#region New user interface services
			// All new menu views information
			services.AddSingleton<IMenuViewService, MenuViewService>();
			#endregion
		}

		/// <summary>
		/// Runs midway through ConfigureService on the same collection. Since the container
		/// resolves lazily, its position only matters if IPlatformServices were registered again
		/// elsewhere, in which case the last registration would win.
		/// </summary>
		private static void RegisterPlatformServices(IServiceCollection services)
		{
			services.AddSingleton<IPlatformServices, PlatformServices>();
		}
    }
}
