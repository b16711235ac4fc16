namespace Lornetia.MobileApp.Shared.Models.Enums
{
    /// <summary>
    /// The language a letter is written in (SalaryLetterModel.LanguageId names it by its number).
    /// </summary>
    public enum Language
    {
        English = 0,
        Arabic = 1,
    }
}
