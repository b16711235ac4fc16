/*
 * Loads and saves user settings; loading can come back with no settings.
 */
using NorneVex.Models;

namespace NorneVex.Interfaces;

public interface IFileStorageService
{
	Task<UserSettings?> GetUserSettings();
	Task Save(UserSettings model);
}
