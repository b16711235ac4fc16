/*
 * Keeps the sign-in token and the user settings as two files in the app's local folder. Each file
 * holds the text Crypto.Encrypt produces, and it is read back through Crypto.Decrypt. A read
 * returns null when the folder or file is missing, or when anything in it throws; in the second
 * case it logs a warning. Before a write, the folder is created if needed. Writes and deletes log
 * errors instead of throwing. ExistsAsync only checks that the token file exists and is non-empty.
 */
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using NorneVex.Interfaces;
using NorneVex.Models;
using Microsoft.Extensions.Logging;
using Windows.Storage;

namespace NorneVex.Services;

public class FileStorageService : ITokenStorageService, IFileStorageService
{
    private const string TOKEN_FILENAME = "token.malhr";
    private const string USER_SETTINGS_FILENAME = "userSettings.json";
    private readonly ILogger<FileStorageService> _logger;

    public FileStorageService(ILogger<FileStorageService> logger)
    {
        _logger = logger;
    }

    /* -------------------------- Token Crud ------------------------- */
    public async Task<TokenModel?> GetToken()
    {
        try
        {
            var storageDirectory = ApplicationData.Current.LocalFolder.Path;
            // A missing folder means nothing was saved yet, so null comes back without looking for
            // the file.
            if (!Directory.Exists(storageDirectory)) return null;

            var filePath = storageDirectory + "/" + TOKEN_FILENAME;
            if (!File.Exists(filePath)) return null;

            var fileText = await File.ReadAllTextAsync(filePath);
            // Whatever Decrypt returns, including null, is handed back as the stored token.
            var token = Crypto.Decrypt<TokenModel>(fileText);

            _logger.LogDebug("Token file was read successfully");
            return token;
        }
        catch (Exception ex)
        {
            // Any exception from reading or from Decrypt is logged as a warning, and control falls
            // through to the final null.
            _logger.LogWarning(ex, "Can not read token for some reason");
            // return null on failure
        }

        return null;
    }

    public async Task SaveToken(TokenModel token)
    {
        try
        {
            var storageDirectory = ApplicationData.Current.LocalFolder.Path;
            // Creating the folder first lets the write succeed on a first run.
            if (!Directory.Exists(storageDirectory))
                Directory.CreateDirectory(storageDirectory);

            await File.WriteAllTextAsync(storageDirectory + "/" + TOKEN_FILENAME, Crypto.Encrypt(token));
            _logger.LogDebug("Token file was written successfully");
        }
        catch (Exception ex)
        {
            // The error is logged, not rethrown, so callers cannot tell a failed save from a
            // successful one.
            _logger.LogError(ex, "Can not write token for some reason");
        }
    }

    public Task ClearToken()
    {
        try
        {
            var storageDirectory = ApplicationData.Current.LocalFolder.Path;
            var filePath = storageDirectory + "/" + TOKEN_FILENAME;
            // The delete is skipped when the file is absent, so clearing twice does nothing the
            // second time.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
                _logger.LogDebug("Token file was deleted successfully");
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Can not delete token for some reason");
        }

        return Task.CompletedTask;
    }

    public async Task<bool> ExistsAsync()
    {
        var storageDirectory = ApplicationData.Current.LocalFolder.Path;

        if (!Directory.Exists(storageDirectory))
        {
            _logger.LogInformation("There is no stored data in the application");
            return false;
        }

        var filePath = storageDirectory + "/" + TOKEN_FILENAME;
        if (!File.Exists(filePath))
        {
            _logger.LogInformation("There is no stored token data in the file");
            return false;
        }

        // An empty token file counts as absent; the content is neither decrypted nor checked here.
        return new FileInfo(filePath).Length > 0;
    }

    /* ----------------------- UserSettings crud ----------------------- */
    public async Task<UserSettings?> GetUserSettings()
    {
        try
        {
            var storageDirectory = ApplicationData.Current.LocalFolder.Path;
            if (!Directory.Exists(storageDirectory)) return null;

            var filePath = storageDirectory + "/" + USER_SETTINGS_FILENAME;
            if (!File.Exists(filePath)) return null;

            var data = await File.ReadAllTextAsync(filePath);

            var model = Crypto.Decrypt<UserSettings>(data);

            // A null from Decrypt is logged apart from exceptions but is still returned as null.
            if (model is null)
            {
                _logger.LogWarning("Can not deserialize user settings");
                return model;
            }

            _logger.LogDebug("UserSettings file was read successfully");
            return model;
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Can not read UserSettings for some reason");
            // return null on failure
        }

        return null;
    }

    public async Task Save(UserSettings model)
    {
        try
        {
            var storageDirectory = ApplicationData.Current.LocalFolder.Path;
            if (!Directory.Exists(storageDirectory))
                Directory.CreateDirectory(storageDirectory);

            // Same folder and Crypto format as the token file, under its own file name.
            await File.WriteAllTextAsync(storageDirectory + "/" + USER_SETTINGS_FILENAME,
                Crypto.Encrypt(model));
            _logger.LogDebug("UserSettings file was written successfully");
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Can not write UserSettings for some reason");
        }
    }

    public Task DeleteUserSettingsAsync()
    {
        try
        {
            var storageDirectory = ApplicationData.Current.LocalFolder.Path;
            var filePath = storageDirectory + "/" + USER_SETTINGS_FILENAME;
            // As with the token, an absent file is left alone, so repeated deletes change nothing.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
                _logger.LogDebug("UserSettings file was deleted successfully");
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Can not delete UserSettings for some reason");
        }

        return Task.CompletedTask;
    }
}
