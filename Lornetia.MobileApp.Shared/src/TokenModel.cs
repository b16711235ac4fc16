/*
 * Carries an authentication result: the token, its user and expiry, an error message, flags for
 * required email or SMS verification with an OTP id, and the user's name and role in Properties.
 * IsExpired compares ExpireDate against UTC now with a one-minute margin.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared
{
  public class TokenModel
  {
    DateTime expireDate;
    string token;
    string userId;
    string errorMessage;
    bool isEmailVerificationRequired;
    bool isSmsVerificationRequired;
    string otpId;
    TokenPropertiesModel properties;

    public DateTime ExpireDate
    {
      get => expireDate; set => expireDate = value;
    }
    public string Token
    {
      get => token; set => token = value;
    }
    /// <summary>
    /// Expired from one minute before ExpireDate, which must be UTC; e.g. ExpireDate 10:00:30, now
    /// 09:59:45 gives 10:00:45 &gt; 10:00:30, so true. An unset ExpireDate is DateTime.MinValue, so
    /// a default instance reads as expired.
    /// </summary>
    public bool IsExpired => DateTime.UtcNow.AddMinutes(1) > ExpireDate;
    public string UserId
    {
      get => userId; set => userId = value;
    }
    public string ErrorMessage
    {
      get => errorMessage; set => errorMessage = value;
    }

    public bool IsEmailVerificationRequired
    {
      get => isEmailVerificationRequired; set => isEmailVerificationRequired = value;
    }
    public bool IsSmsVerificationRequired
    {
      get => isSmsVerificationRequired; set => isSmsVerificationRequired = value;
    }

    public string OtpId
    {
      get => otpId; set => otpId = value;
    }

    public TokenPropertiesModel Properties
    {
      get => properties; set => properties = value;
    }

    public TokenModel()
    {

    }

    public TokenModel(string token, string userId, DateTime expireDate)
    {
      this.token = token;
      this.userId = userId;
      this.expireDate = expireDate;
    }
  }

  /// <summary>
  /// The signed-in user's name and role (TokenProvider.MANAGER for a manager).
  /// </summary>
  public class TokenPropertiesModel
  {
    string name;
    string role;

    public string Name
    {
      get => name; set => name = value;
    }
    public string Role
    {
      get => role; set => role = value;
    }
  }

}
