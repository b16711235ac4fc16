/*
 * Keeps the current session in memory. Load reads the stored token only while none is cached, then
 * sets Value, User and IsValid from it, and wipes an expired token in storage. UpdateToken and
 * ClearToken replace the cached model and rerun Load, and BaseService reads Value and User for the
 * bearer header.
 */
using System;
using System.Security.Principal;
using System.Threading.Tasks;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;

namespace Lornetia.MobileApp.Core
{
    public class TokenProvider : ITokenProvider
    {
        /// <summary>
        /// Role that IsUserManager looks for among User's single role.
        /// </summary>
        public const string MANAGER = "MANAGER";
        private readonly ITokenStorageService _storageService;
        /// <summary>
        /// Cached model; Load reads storage only while this is null.
        /// </summary>
        private TokenModel _tokenModel;

        public string Value { get; private set; }
        public IPrincipal User { get; private set; }
        public bool IsValid { get; private set; }

        public TokenProvider(ITokenStorageService storageService)
        {
            _storageService = storageService;
        }

        public async Task Load()
        {
            try
            {
                if (_tokenModel == null)
                    _tokenModel = await _storageService.GetToken();

                // Anonymous principal: the empty name makes IsAuthenticated false, and no roles
                // are held.
                if (_tokenModel == null)
                {
                    IsValid = false;
                    Value = String.Empty;
                    User = new GenericPrincipal(new GenericIdentity(String.Empty), new string[0]);
                    return;
                }

                Value = _tokenModel.Token;

                IsValid = _tokenModel.ExpireDate > DateTime.UtcNow;

                User = new GenericPrincipal(new GenericIdentity(_tokenModel.Properties.Name), new [] { _tokenModel.Properties.Role });

                // Value keeps the old string until the next Load, which then yields null from the
                // wiped cached model.
                if (!IsValid)
                {
                    _tokenModel.Token = null;
                    _tokenModel.ExpireDate = DateTime.MinValue;
                    await _storageService.SaveToken(_tokenModel);
                }
            }
            catch (Exception ex)
            {
                // On any failure, such as missing Properties, an empty model is stored and no user
                // is held.
                _tokenModel = new TokenModel();
                // The model is stored and cached as empty, so later Loads skip reading storage.
                await _storageService.SaveToken(_tokenModel);
                IsValid = false;
                Value = String.Empty;
                User = new GenericPrincipal(new GenericIdentity(String.Empty), new string[0]);
            }
        }

        /// <summary>
        /// Any failure, whether from the checks or from saving, is swallowed. An empty model is
        /// cached, Load does not run, and Value, User and IsValid stay as before.
        /// </summary>
        public async Task UpdateToken(TokenModel tokenModel, bool save = true)
        {
            try
            {
                if (tokenModel == null)
                    throw new ArgumentNullException("tokenModel", $"{nameof(TokenModel)} cannot be empty.");

                if (String.IsNullOrEmpty(tokenModel.Token))
                    throw new ArgumentNullException("TokenModel.Token", $"{nameof(TokenModel)} cannot be empty.");

                if (tokenModel.ExpireDate == DateTime.MinValue)
                    throw new ArgumentNullException("TokenModel.ExpireDate", $"{nameof(TokenModel)} cannot be empty.");

                if (tokenModel.Properties == null)
                    throw new ArgumentNullException("TokenModel.Properties", $"{nameof(TokenModel)} cannot be empty.");

                // With save false, the model stays only in memory until Save is called.
                if (save)
                    await _storageService.SaveToken(tokenModel);

                _tokenModel = tokenModel;

                await Load();
            }
            catch (Exception ex)
            {
                _tokenModel = new TokenModel();
            }
        }

        /// <summary>
        /// Dropping the cache first makes Load read the cleared storage again.
        /// </summary>
        public async Task ClearToken()
        {
            _tokenModel = null;
            await _storageService.ClearToken();
            await Load();
        }

        public Task Save() => _storageService.SaveToken(_tokenModel);

        /// <summary>
        /// Returns false before the first Load, while User is still null.
        /// </summary>
        public bool IsUserManager() => User?.IsInRole(MANAGER) == true;
    }
}
