/*
 * Gives tests one user's access to the in-process server through the Core services. A session
 * holds a base-URL config and a TokenProvider backed by in-memory storage. Each service property
 * builds a new service on that same config and provider, so a token stored after signing in
 * through Auth is used by all the others. SignIn creates a session, logs in and stores the
 * returned token.
 */
using Lornetia.MobileApp.Core;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Core.Services;
using Lornetia.MobileApp.Shared;
using Microsoft.Extensions.Logging.Abstractions;

namespace NorneVex.Tests;

/// <summary>One user of the in-process server stand-in, going through the Core services with the Core's token provider.</summary>
sealed class ServerSession
{
    public const string Manager = "sara.manager@example.com", ManagerPassword = "Manager#2026";
    public const string Employee = "omar.employee@example.com", EmployeePassword = "Employee#2026";

    /// <summary>
    /// Only BaseUrl is ever set; the other members keep their default values.
    /// </summary>
    sealed class Config : IAppConfig
    {
        public string BaseUrl { get; set; }
        public string AppVersion { get; set; }
        public string AppBuild { get; set; }
        public double ConnectionTimeout { get; set; }
        public string OpeartingSystemName { get; set; }
    }

    /// <summary>
    /// Keeps the token in a field for this session only; after ClearToken, GetToken returns null.
    /// </summary>
    sealed class MemoryTokenStorage : ITokenStorageService
    {
        TokenModel _token;
        /// <summary>
        /// Task.FromResult wraps the assignment, so the method stores the token and returns a
        /// completed task.
        /// </summary>
        public Task SaveToken(TokenModel token) => Task.FromResult(_token = token);
        public Task<TokenModel> GetToken() => Task.FromResult(_token);
        public Task ClearToken() => Task.FromResult(_token = null);
    }

    readonly IAppConfig _config;
    public IAppConfig AppConfig => _config;
    public TokenProvider Token { get; } = new(new MemoryTokenStorage());

    public ServerSession(string baseUrl) => _config = new Config { BaseUrl = baseUrl };

    public static async Task<ServerSession> SignIn(string baseUrl, string email, string password)
    {
        var session = new ServerSession(baseUrl);
        await session.Token.UpdateToken(await session.Auth.Login(email, password));
        return session;
    }

    /// <summary>
    /// A new service is built on each access; only the config and the token provider carry state
    /// between calls.
    /// </summary>
    public IAuthService Auth => new AuthService(_config, Token);
    public IEmployeeService Employees => new EmployeeService(_config, Token);
    public IEssService Ess => new EssService(_config, Token);
    public IRequestService Requests => new RequestService(_config, Token);
    public IAttendanceService Attendance => new AttendanceService(_config, Token);
    public ILeaveService Leave => new LeaveService(_config, Token);
    public IDynamicRequestService Dynamic => new DynamicRequestService(_config, Token, NullLogger<DynamicRequestService>.Instance);
    public IDecisionService Decisions => new DecisionService(_config, Token, NullLogger<DecisionService>.Instance);
    public IMemoService Memos => new MemoService(_config, Token);
}
