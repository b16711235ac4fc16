/*
 * Holds the route strings that NavigationRoute.Register maps to page types and that callers pass
 * to NavigationService.NavigateTo. Lookups compare the whole string with ordinal, case-sensitive
 * equality, so the slash-separated segments imply no nesting. For routing, "//ess/loan" has no tie
 * to "//ess", and "//ess/ChangeOffDay" would not match "//ess/changeoffday". A prefix matters in
 * only one place. NavigateTo shows SPLASH and any route beginning with LOGIN as full-window pages
 * that clear the back stack, and it puts every other route into the shell.
 */
namespace NorneVex
{
    /// <summary>
    /// Register keeps the first page type given for a route and ignores later ones. If two
    /// constants here shared a value, both would open the same page, so each value has to stay
    /// distinct.
    /// </summary>
    public class PageUrls
    {
        public const string SHELL = "//shell";
        /// <summary>
        /// NavigateTo matches this value exactly, so the splash page replaces the window content
        /// and empties the back stack.
        /// </summary>
        public const string SPLASH = "//splash";
        public const string HOME = "//home";
        public const string THEME = "//theme";
        public const string FORMS = "//forms";
        public const string CONTROLS = "//controls";
        public const string TYPOGRAPHY = "//typography";


        /// <summary>
        /// NavigateTo tests StartsWith against this value, so CONFIRM_LOGIN below also fills the
        /// window and clears the stack. So would any new route starting with these seven
        /// characters, such as "//loginhelp".
        /// </summary>
        public const string LOGIN = "//login";
        public const string CONFIRM_LOGIN = "//login/confirmlogin";
        public const string TEST = "//test";
        public const string SECOND_PAGE = "//theme/secondpage";
        public const string ESS = "//ess";
        public const string SETTINGS = "//settings";
        public const string SALARY_LETTER = "//ess/salaryLetter";
        public const string FIXATION_SALARY = "//ess/fixationSalary";

        public const string LOAN = "//ess/loan";
        public const string BENEFITDISBURSEMENT = "//ess/benefitDisbursement";
        public const string MISSINGPUNCH = "//ess/missingPunchPage";
        public const string PERDIEM = "//ess/perdiem";
        public const string OUT_OF_OFFICE = "//ess/outOfOffice";
        public const string OVERTIME = "//ess/overtime";
        public const string COURSE = "//ess/course";
        public const string GRIEVANCE = "//ess/grievance";
        public const string EXCUSE = "//ess/excuse";
        public const string RESIGNATION = "//ess/resignation";
        public const string LEAVE = "//ess/leave";
        public const string PURCHASE = "//ess/purchase";
        public const string TRAVEL_TICKET = "//ess/travelTicket";
        public const string WORK_SHIFT = "//ess/workShift";
        public const string CHANGE_OF_DAY = "//ess/ChangeOffDay";
        public const string Dynamic_Request = "//ess/DynamicRequest";
        public const string REMOTE_WORK = "//ess/RemoteWork";
        public const string EMPLOYEE = "//employee";
        public const string EMPLOYEE_REQUESTS = "//employee/requests";
        public const string EMPLOYEE_PAYSLIPS = "//employee/payslips";
        public const string EMPLOYEE_LEAVES = "//employee/leaves";
        public const string EMPLOYEE_DECISIONS = "//employee/decisions";
        public const string EMPLOYEE_VIOLATIONS = "//employee/violations";
        public const string EMPLOYEE_MEMOES = "//employee/memoes";
        /// <summary>
        /// These values have no leading slashes but are still plain keys matched exactly. None of
        /// them begins with "//login", so each one opens inside the shell, FORGET_PASSWORD
        /// included.
        /// </summary>
        public const string REQUEST_DETAILS = "requestDetails";
        public const string VIOLATION_DETAILS = "violationDetails";
        public const string MEMO_DETAILS = "memoDetails";
        public const string PAYSLIP_DETAILS = "payslipDetails";
        public const string DECISION_DETAILS = "decisionDetails";
        public const string ATTENDANCE_DETAILS = "attendanceDetails";
        public const string PUNCH = "punch";
        public const string NOTIFICATIONS = "notifications";
        public const string NOTIFICATIONS_DETAILS  = "notificationsDetails";
        public const string LOG = "logger";
        public const string FORGET_PASSWORD = "forgetpassword";
        public const string ATTENDANCE = "//attendance";
        public const string ATTENDANCE_RECORDS = "//attendance/records";
        public const string ATTENDANCE_WORKSHIFTS = "//attendance/workshifts";
        public const string ATTENDANCE_PUNCHRECORDS = "//attendance/punch-records";
        
        /// <summary>
        /// Navigating to a route already on the back stack moves it to the top rather than adding a
        /// second entry, because NavigateTo first removes every matching route. GoBack then returns
        /// to the entry beneath it.
        /// </summary>
        public const string PENDING_OPERATIONS = "//pending-operations";
        public const string PENDING_REQUESTS = "//pending-operations/pending-requests";
        public const string PENDING_DECISIONS = "//pending-operations/pending-decisions";
        public const string FACERECOGNITIONATTENDANCE = "//faceRecognitionAttendance";
        public const string ADDEMPFACE = "//attendance/addEmpFace";
        public const string ADDMYFACE = "//attendance/addMyFace";
        public const string MANAGER = "//manager";
        public const string MANAGER_ATTENDANCE_RECORDS = "//manager/attendanceRecords";
        public const string MANAGER_ATTENDANCE_Details = "//manager/attendanceDetails";
        public const string MANAGER_WORKSHIFTS = "//manager/workshifts";
        public const string MANAGER_WORKSHIFTS_DETAILS = "//manager/workshiftDetails";
        public const string ASSIGN_REQUEST = "assignRequest";
        public const string ASSIGN_GRIEVANCE = "assignGrievance";
        public const string ASSIGN_LEAVE = "assignLeave";
        public const string ASSIGN_COURSE = "assignCourse";
        public const string ASSIGN_OUT_OF_OFFICE = "assignOutOfOffice";
        public const string ASSIGN_MISSING_PUNCH = "assignMissingPunchPage";
        public const string ASSIGN_SALARY_LETTER = "assignSalaryLetter";
        public const string ASSIGN_EXCUSE = "assignExcuse";
        public const string ASSIGN_PERDIEM = "assignPerdiem";
        public const string ASSIGN_BENEFIT_DISBURSEMENT = "assignBenefitDisbursement";
        public const string ASSIGN_LOAN = "assignLoan";
        public const string ASSIGN_OVERTIME = "assignOvertime";
        public const string ASSIGN_RESIGNATION = "assignResignation";
        public const string Assign_TRAVEL_TICKET = "assignTravelTicket";
        public const string ASSIGN_PURCHASE = "assignPurchase";
        /// <summary>
        /// Code must use this constant and not a retyped string. With case-sensitive matching,
        /// "assignWorkShift" finds no page, and NavigateTo throws ArgumentException.
        /// </summary>
        public const string Assign_WORK_SHIFT = "AssignWorkShift";
        public const string ASSIGN_FIXATION_SALARY= "assignFixationSalary";
        public const string ASSIGN_CHANGE_OFF_DAY = "assignChangeOffDay";
        public const string ASSIGN_REMOTE_WORK = "assignRemoteWork";
    }
}
