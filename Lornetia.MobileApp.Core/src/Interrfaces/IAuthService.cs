using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using System.Threading.Tasks;

namespace Lornetia.MobileApp.Core.Interrfaces
{
    /// <summary>
    /// Sign-in, token and device lifecycle operations.
    /// </summary>
    public interface IAuthService
    {
        #region methods

        /// <summary>
        /// Changes the password.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        Task<ChangePasswordModel> ChangePassword(ChangePasswordModel model);

        /// <summary>
        /// Checks whether an application update is available.
        /// </summary>
        /// <returns></returns>
        Task<CheckForUpdateModel> CheckForUpdate();

        /// <summary>
        /// Gets the current.
        /// </summary>
        /// <returns></returns>
        Task<EmployeeModel> GetEmployee();

        /// <summary>
        /// Logins the specified email.
        /// </summary>
        /// <param name="email">The email.</param>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        Task<TokenModel> Login(string email, string password);

        /// <summary>
        /// Logins the with face identifier.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <returns></returns>
        Task<TokenModel> LoginWithFaceId(MediaModel image);

        /// <summary>
        /// Employee log in with external credentials.
        /// </summary>
        /// <param name="email">The email.</param>
        /// <param name="password">The password.</param>
        /// <returns>token</returns>
        Task<TokenModel> LoginExternalOnly(string email, string password);

        /// <summary>
        /// Refreshes the token.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns></returns>
        Task<TokenModel> RefreshToken(DeviceModel device);

        /// <summary>
        /// Registers the device.
        /// </summary>
        /// <param name="model">The model.</param>
        Task<DeviceModel> RegisterDevice(DeviceModel model);

        /// <summary>
        /// Resets the password.
        /// </summary>
        /// <param name="model">The model.</param>
        Task ResetPassword(ForgetPasswordModel model);

        /// <summary>
        /// Logs the user out.
        /// </summary>
        /// <param name="device">the device that has been logged out</param>
        Task Logout(DeviceModel device);

        /// <summary>
        /// Updates the push notification token.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="token"></param>
        Task UpdatePushNotificationToken(string deviceId, string token);

        /// <summary>
        /// Verifies the otp.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        Task<TokenModel> VerifyOtp(string id, string code);
        #endregion methods
    }
}
