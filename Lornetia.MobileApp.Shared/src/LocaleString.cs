/*
 * Holds a text in English and Arabic, with a static delegate shared by every instance that both
 * getters call.
 */
using System;


namespace Lornetia.MobileApp.Shared
{
  public class LocaleString
  {
    string english;
    string arabic;
    /// <summary>
    /// Must be assigned before either getter runs; invoking it while null throws
    /// NullReferenceException.
    /// </summary>
    static Func<bool> isEnglishFunc;

    public string English
    {
      get => isEnglishFunc() ? english : english;
      set => english = value;
    }


    public string Arabic
    {
      get => isEnglishFunc() ? arabic : arabic;
      set => arabic = value;
    }


    public static Func<bool> IsEnglishFunc
    {
      get => isEnglishFunc; set => isEnglishFunc = value;
    }

    public LocaleString()
    {

    }
    public LocaleString(string arabic, string english)
    {
      this.arabic = arabic;
      this.english = english;
    }

  }
}
